/*
 * Base for each menu screen: MenuHandler calls Start when switching to it, Update on every Tick
 * and Stop when leaving; only Start must be overridden.
 */
using Zenject;

namespace PushSquares
{
    public abstract class MenuState
    {
        protected MenuHandler menuHandler;

        public MenuState(MenuHandler menuHandler)
        {
            this.menuHandler = menuHandler;
        }

        public abstract void Start();
        public virtual void Update() {}
        public virtual void Stop() { }
    }
}
