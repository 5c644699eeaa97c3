// Stand-in for TextMeshPro's UI text (TMPro): the text, its colour and its font style.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum FontStyles { Normal = 0, Bold = 1 }

    public class TextMeshProUGUI : MaskableGraphic
    {
        [SerializeField] string m_text = "";
        [SerializeField] FontStyles m_fontStyle;
        public string text { get { return m_text; } set { m_text = value ?? ""; } }
        public FontStyles fontStyle { get { return m_fontStyle; } set { m_fontStyle = value; } }
    }
}
