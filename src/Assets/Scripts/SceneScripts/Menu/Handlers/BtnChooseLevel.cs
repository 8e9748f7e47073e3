/*
 * Wraps one level-select button's RectTransform, caching its Image, Button and the Text on its
 * first child, and treats that label as the level number. SetUpButton looks up the saved status
 * for that number, then either enables the button and tints it with the passed or unlocked colour,
 * or disables it and tints it with the locked colour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace PushSquares
{
    public class BtnChooseLevel
    {
        private readonly RectTransform rectTrans;
        private readonly Image img;
        private readonly Text text;
        private readonly Button btn;

        public BtnChooseLevel(RectTransform rectTrans)
        {
            this.rectTrans = rectTrans;
            img = rectTrans.GetComponent<Image>();
            text = rectTrans.GetChild(0).GetComponent<Text>();
            btn = rectTrans.GetComponent<Button>();
        }

        /// <summary>
        /// Parsed on every read, so the label must hold only an integer (SetNumber writes one);
        /// int.Parse throws FormatException otherwise.
        /// </summary>
        public int Number => int.Parse(text.text);
        public Vector2 Size => new Vector2(rectTrans.rect.width, rectTrans.rect.height);
        public Vector2 AnchorPos => rectTrans.anchoredPosition;
        public RectTransform RectTrans => rectTrans;

        /// <summary>
        /// Looked up anew from PrefsCenter on each read rather than cached.
        /// </summary>
        private Status GetStatus => PrefsCenter.GetLevelStatus(Number);

        public enum Status
        {
            Passed,
            UnLocked,
            Locked
        }

        public void SetNumber(int number)
        {
            text.text = number.ToString();
        }

        public void SetActive(bool value)
        {
            rectTrans.gameObject.SetActive(value);
        }

        public void SetUpButton(Color passed, Color unclocked, Color locked)
        {
            switch (GetStatus)
            {
                case Status.Passed:
                    btn.enabled = true;
                    img.color = passed;
                    break;
                case Status.UnLocked:
                    btn.enabled = true;
                    img.color = unclocked;
                    break;
                case Status.Locked:
                    btn.enabled = false;
                    img.color = locked;
                    break;
            }
        }
    }
}
