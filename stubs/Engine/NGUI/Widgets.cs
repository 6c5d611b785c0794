// Stand-in for the NGUI 3 widgets that the scripts touch: each holds its value; a click is UIEventListener's
// onClick called with the widget's GameObject, a drag its onDrag.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UIProgressBar : UIWidget
{
    public float value;
}

public class UISlider : UIProgressBar { }

public class UIInput : MonoBehaviour
{
    public string value = string.Empty;
}

public class UIToggle : MonoBehaviour
{
    public bool value;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public VoidDelegate onClick;
    public VectorDelegate onDrag;

    public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}
