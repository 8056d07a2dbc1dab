// Stand-in for Unity's UI components.
namespace UnityEngine.UI;

public class Slider : Component { public float value; }
public class Text : Component { public string text; }
