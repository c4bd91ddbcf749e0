// Stand-in for TextMesh Pro (namespace TMPro): texts keep their string, color and size; preferredHeight is the line
// count (explicit breaks, plus wrapping at an average glyph width of half the font size) times 1.2 x fontSize. Not the game.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        public string text = "";
        public float fontSize = 36f;
        public float preferredHeight
        {
            get
            {
                RectTransform rt = rectTransform;
                float width = rt != null ? rt.rect.width : 0f;
                int perLine = width > 0f ? Mathf.Max(1, (int)(width / (fontSize * 0.5f))) : 0;
                int lines = 0;
                // Width 100, size 36: 12 chars, 3 lines, 129.6.
                foreach (string line in (text ?? "").Split('\n')) lines += perLine == 0 ? 1 : Mathf.Max(1, Mathf.CeilToInt(line.Length / (float)perLine));
                return lines * fontSize * 1.2f;
            }
        }
    }

    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
