using UnityEngine;

/// <summary>
/// A node button of the world map: the button at a path with its pictures under it ("Normal Tex", "Back Tex",
/// "Click Tex", "Head Tex") and its "Name Label". The normal and the pressed picture take turns: SetStatClick(true)
/// shows the pressed one in place of the normal one.
/// </summary>
[System.Serializable]
public class MapNodeButtonUI : NL2DButtonUI
{
	public UITexture NormalTex;
	public UITexture BackTex;
	public UITexture ClickTex;
	public UITexture HeadTex;
	public UILabel NameLabel;

	public MapNodeButtonUI(NL2DBaseUIManager manager, GameObject root, string path) : base(manager, root, path)
	{
		NormalTex = (UITexture)manager.FindUIComponent(ButtonObject, "Normal Tex", "UITexture");
		BackTex = (UITexture)manager.FindUIComponent(ButtonObject, "Back Tex", "UITexture");
		ClickTex = (UITexture)manager.FindUIComponent(ButtonObject, "Click Tex", "UITexture");
		HeadTex = (UITexture)manager.FindUIComponent(ButtonObject, "Head Tex", "UITexture");
		NameLabel = (UILabel)manager.FindUIComponent(ButtonObject, "Name Label", "UILabel");
	}

	/// <summary>The widget of the normal picture; null when the button has none (it is then left alone).</summary>
	public UITexture GetButtonNormal()
	{
		return NormalTex;
	}

	public void SetStatClick(bool click)
	{
		if (NormalTex != null)
			NormalTex.gameObject.SetActive(!click);
		if (ClickTex != null)
			ClickTex.gameObject.SetActive(click);
	}

	public void SetLabel(string text)
	{
		UIManager.SetCompValue("", text, false, NameLabel, "UILabel", false);
	}

	public void SetButtonNormal(Texture2D tex)
	{
		UIManager.SetCompValue(null, tex, false, NormalTex, "UITexture", false);
	}

	public void SetButtonBack(Texture2D tex)
	{
		UIManager.SetCompValue(null, tex, false, BackTex, "UITexture", false);
	}

	public void SetButtonClick(Texture2D tex)
	{
		UIManager.SetCompValue(null, tex, false, ClickTex, "UITexture", false);
	}

	public void SetButtonHead(Texture2D tex)
	{
		UIManager.SetCompValue(null, tex, false, HeadTex, "UITexture", false);
	}

	/// <summary>A button that cannot be pressed ignores clicks.</summary>
	public void SetButtonCanPress(bool can)
	{
		if (Button != null)
			Button.isEnabled = can;
	}
}
