global using kt = NL2DButtonUI.ButtonFunc;
using UnityEngine;

// The compiled scripts import this namespace for the click delegate kt, which is ButtonFunc under another name.
namespace CompilerGenerated { }

/// <summary>
/// A button of a screen: the GameObject at a path under a root (the root itself for ""), with its UIButton and
/// UIToggle, firing its handler with that GameObject on click.
/// </summary>
[System.Serializable]
public class NL2DButtonUI
{
	public delegate void ButtonFunc(GameObject button);

	public NL2DBaseUIManager UIManager;
	public GameObject ButtonObject;
	public UIButton Button;
	public UIToggle Toggle;
	public ButtonFunc NowFunc;
	public NL2DBaseUI NowUI;

	public NL2DButtonUI(NL2DBaseUIManager manager, GameObject root, string path)
	{
		UIManager = manager;
		if (root != null)
			ButtonObject = (path == string.Empty) ? root : root.transform.Find(path.TrimEnd('/'))?.gameObject;
		if (ButtonObject != null) {
			Button = ButtonObject.GetComponent<UIButton>();
			Toggle = ButtonObject.GetComponent<UIToggle>();
		}
	}

	/// <summary>The button kept in btn, or a new one for the object; null when there is no object.</summary>
	public static NL2DButtonUI New(NL2DButtonUI btn, NL2DBaseUIManager manager, GameObject root, string path, bool force)
	{
		if (btn != null && btn.ButtonObject != null && !force)
			return btn;
		btn = new NL2DButtonUI(manager, root, path);
		return (btn.ButtonObject == null) ? null : btn;
	}

	public static NL2DButtonUI[] NewArr(NL2DButtonUI[] arr, int num)
	{
		return (arr != null && arr.Length == num) ? arr : new NL2DButtonUI[num];
	}

	public void InitButton(ButtonFunc func)
	{
		InitButton(func, false);
	}

	/// <summary>Binds the click handler, replacing the one before; an object without UIButton takes it only when forced.</summary>
	public void InitButton(ButtonFunc func, bool force)
	{
		NowFunc = func;
		if (ButtonObject == null || (Button == null && !force))
			return;
		UIEventListener.Get(ButtonObject).onClick = OnClick;
	}

	void OnClick(GameObject go)
	{
		if (NowFunc != null && (Button == null || Button.isEnabled))
			NowFunc(go);
	}

	public NL2DBaseUI GetNowUI()
	{
		return NowUI;
	}

	public ButtonFunc GetNowFunc()
	{
		return NowFunc;
	}

	/// <summary>Shows or hides the button.</summary>
	public void SetShow(bool show)
	{
		if (ButtonObject != null)
			ButtonObject.SetActive(show);
	}

	/// <summary>Turns the button on or off: an off button ignores clicks.</summary>
	public void SetActive(bool active)
	{
		if (Button != null)
			Button.isEnabled = active;
	}

	/// <summary>Shows the button's "New" mark, where it has one.</summary>
	public void SetShowNew(bool show)
	{
		Transform mark = (ButtonObject == null) ? null : ButtonObject.transform.Find("New");
		if (mark != null)
			mark.gameObject.SetActive(show);
	}

	public void SetSelected(bool selected)
	{
		if (Toggle != null)
			Toggle.value = selected;
	}
}
