// Stand-in for Unity's UI canvas parts: nothing is drawn.
namespace UnityEngine.UI;

public class GraphicRaycaster : Behaviour { }

public class CanvasScaler : Behaviour { }
