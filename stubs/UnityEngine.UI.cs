// Stand-in for Unity's UI module: the Image that shows the sound button's sprite.
namespace UnityEngine.UI;

public class Image : Component { public Sprite sprite; }
