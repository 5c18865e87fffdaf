// Stand-in for part of TextMeshPro: TextMeshProUGUI, the TMP_Text used on canvases.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
