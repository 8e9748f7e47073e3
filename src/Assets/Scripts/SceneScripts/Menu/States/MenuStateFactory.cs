/*
 * Turns a MenuStates value into a new MenuState by delegating to the matching Zenject factory for
 * that state class, so each state's injected fields are filled at creation.
 */
using UnityEngine;

namespace PushSquares
{
    public class MenuStateFactory
    {
        private readonly MenuStatePreInGame.Factory preGameFactory;
        private readonly MenuStateInGame.Factory inGameFactory;
        private readonly MenuStateLevelChoose.Factory chooseLevelFactory;
        private readonly MenuStateLevelComplete.Factory lvlCompleteFactory;
        private readonly MenuStateRate.Factory rateFactory;

        public MenuStateFactory(MenuStatePreInGame.Factory preGameFactory,
            MenuStateInGame.Factory inGameFactory,
            MenuStateLevelChoose.Factory chooseLevelFactory,
            MenuStateLevelComplete.Factory lvlCompleteFactory,
            MenuStateRate.Factory rateFactory)
        {
            this.preGameFactory = preGameFactory;
            this.inGameFactory = inGameFactory;
            this.chooseLevelFactory = chooseLevelFactory;
            this.lvlCompleteFactory = lvlCompleteFactory;
            this.rateFactory = rateFactory;
        }

        /// <summary>
        /// Every call returns a new instance; nothing is cached between switches.
        /// </summary>
        public MenuState Create(MenuStates state)
        {
            switch (state)
            {
                case MenuStates.PreInGame:
                    return preGameFactory.Create();
                case MenuStates.InGame:
                    return inGameFactory.Create();
                case MenuStates.LevelChoose:
                    return chooseLevelFactory.Create();
                case MenuStates.LevelComplete:
                    return lvlCompleteFactory.Create();
                case MenuStates.Rate:
                    return rateFactory.Create();
            }

            // Reached for any MenuStates value without a case, so adding a state needs a new
            // factory field and case here or Create throws.
            throw ModestTree.Assert.CreateException();
        }
    }
}
