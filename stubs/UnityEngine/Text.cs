// Stand-in for the Unity engine: a UI text. It is not Unity's code.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
}
