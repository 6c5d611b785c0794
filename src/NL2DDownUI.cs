 /*
  * Runs a two-page bottom navigation bar. Start first calls SetObject, which finds the bar's
  * objects under the manager's top object and wraps each button in an NL2DButtonUI, and then calls
  * BindEvent, which ties each button to a handler. Page 1 holds the main destinations and a More
  * button; More switches to page 2, and Back switches to page 1 again. Several handlers close the
  * card and main UIs through the shared UIManager, fill the target UI with SetData, and show it
  * together with TopUI.
  */
 using System;
 using UnityEngine;
 
 [Serializable]
 public class NL2DDownUI:NL2DBaseUI{
 	
 	public string UIObjectName;
 	/// <summary>
 	/// These page objects are serialized, so they can be set in the inspector; if left null,
 	/// SetObject looks them up under "Down Panel/".
 	/// </summary>
 	public GameObject Page1Object;
 	public GameObject Page2Object;
 	/// <summary>
 	/// The buttons are created at runtime by SetObject, so they are kept out of serialization.
 	/// </summary>
 	[NonSerialized]
 	public NL2DButtonUI BookButton;
 	[NonSerialized]
 	public NL2DButtonUI CardButton;
 	[NonSerialized]
 	public NL2DButtonUI FriendButton;
 	[NonSerialized]
 	public NL2DButtonUI MainPageButton;
 	[NonSerialized]
 	public NL2DButtonUI WorldButton;
 	[NonSerialized]
 	public NL2DButtonUI MoreButton;
 	[NonSerialized]
 	public NL2DButtonUI MallButton;
 	[NonSerialized]
 	public NL2DButtonUI SystemButton;
 	[NonSerialized]
 	public NL2DButtonUI TowerButton;
 	[NonSerialized]
 	public NL2DButtonUI BackButton;

	public NL2DDownUI(){
 		UIObjectName="Down UI";
 	}
 	
  	void SetObject(){
 		if(UIManager==null)UIManager=GameObject.Find("Data Logic Root").GetComponent<NL2DBaseUIManager>();
 		if(UIObject==null)UIObject=UIManager.FindTopObject(UIObjectName);
		// Turns the UI on while the lookups below run; it is hidden again at the end of this
		// method.
		ShowUI(true);
		
		string objectname="Down Panel/";
		PanelName=objectname;
		if(PanelObject==null)PanelObject=UIManager.FindUIObject(UIObject,objectname);	
		
		if(Page1Object==null)Page1Object=UIManager.FindUIObject(UIObject,(objectname+"Page 1 Content"));	
		if(Page2Object==null)Page2Object=UIManager.FindUIObject(UIObject,(objectname+"Page 2 Content"));	
		// Makes both pages active so that buttons on either page can be located. The next
		// ShowUI(true) drops back to page 1.
		SetPageActive(true,true);
		
		string pname=objectname+"Page 1 Content/";
		string p2name=objectname+"Page 2 Content/";
		
		// Most buttons sit under Content/, but More and Back sit under Control/.
		string p0="Content/";
		string p1="Control/";
		if(BookButton==null)BookButton=new NL2DButtonUI(UIManager,UIObject,pname+p0+"Book Btn");			
		if(CardButton==null)CardButton=new NL2DButtonUI(UIManager,UIObject,pname+p0+"Card Btn");			
		if(MainPageButton==null)MainPageButton=new NL2DButtonUI(UIManager,UIObject,pname+p0+"Main Page Btn");			
		if(WorldButton==null)WorldButton=new NL2DButtonUI(UIManager,UIObject,pname+p0+"World Btn");
		if(TowerButton==null)TowerButton=new NL2DButtonUI(UIManager,UIObject,pname+p0+"Tower Btn");
		if(MallButton==null)MallButton=new NL2DButtonUI(UIManager,UIObject,pname+p0+"Mall Btn");			
		if(MoreButton==null)MoreButton=new NL2DButtonUI(UIManager,UIObject,pname+p1+"More Btn");			
		
		if(FriendButton==null)FriendButton=new NL2DButtonUI(UIManager,UIObject,p2name+p0+"Friend Btn");			
		if(SystemButton==null)SystemButton=new NL2DButtonUI(UIManager,UIObject,p2name+p0+"System Btn");	
		if(BackButton==null)BackButton=new NL2DButtonUI(UIManager,UIObject,p2name+p1+"Back Btn");			

		ShowUI(false);
 	}
 	
 	public override void SetPageActive(bool page1,bool page2){
 		
 		// A null page is skipped. SetActive is only called when the page's current state differs
 		// from the requested one.
 		if(Page1Object && Page1Object.activeInHierarchy!=page1){
 			Page1Object.SetActive(page1);
 		}
 		if(Page2Object && Page2Object.activeInHierarchy!=page2){
 			Page2Object.SetActive(page2);
 		}
 	}
 	public override void GoBack(GameObject button){
 		
 		SetPageActive(true,false);
 	}
	public override void GoMore(GameObject button){
		SetPageActive(false,true);
	}
 	public override void GoMainPage(GameObject button){
 		
 		UIManager.CloseAllCardUI();
 		UIManager.CloseAllMainUI();
 		UIManager.MainPageUI.SetData();
 		
 		UIManager.ShowUI("MainPageUI",true);
 		UIManager.ShowUI("TopUI",true);
 	}
 	public override void GoWorld(GameObject button){
 		
 		UIManager.CloseAllCardUI();
 		UIManager.CloseAllMainUI();
 		
 	  NL2DWorldGlobalUI ui=UIManager.WorldGlobalUI;
 	  ui.SetData();
      UIManager.ShowUI("WorldGlobalUI",true);
      UIManager.ShowUI("TopUI",true);
 	}
 	public override void GoCardPack(GameObject button){
 		UIManager.CloseAllCardUI();
 		// Takes the screen and callback currently held by TopUI's back button and passes them to
 		// PositionUI. The bar stays visible because CloseAllMainUI is not called here.
 		NL2DButtonUI backbtn=UIManager.TopUI.BackButton;
 		NL2DBaseUI ui=backbtn.GetNowUI();
 		NL2DButtonUI.ButtonFunc func=backbtn.GetNowFunc();
 		UIManager.PositionUI.SetData(true,ui,func);
 		UIManager.ShowUI("PositionUI",true);
 		UIManager.ShowUI("DownUI",true);
 		UIManager.ShowUI("TopUI",true);
 	}
 	public override void GoBook(GameObject button){
 		
 		UIManager.CloseAllCardUI();
 		UIManager.CardBookUI.SetData(0,0);
 		UIManager.ShowUI("CardBookUI",true);
 		UIManager.ShowUI("DownUI",true);
 		UIManager.ShowUI("TopUI",true);
 	}
 	public override void GoFriend(GameObject button){
 		
 		UIManager.CloseAllCardUI();
 		UIManager.CloseAllMainUI();
 		
 	  NL2DFriendListUI ui=UIManager.FriendListUI;
 	  ui.SetData();
      UIManager.ShowUI("FriendListUI",true);
      UIManager.ShowUI("TopUI",true);
 	}

 	public override void GoTower(GameObject button){
 		
 		UIManager.CloseAllCardUI();
 		UIManager.CloseAllMainUI();
 		
 	  NL2DTDMainUI ui=UIManager.TDMainUI;
 	  ui.SetData();
      UIManager.ShowUI("TDMainUI",true);
      UIManager.ShowUI("TopUI",true);
 	}
 	public override void GoMall(GameObject button){
 		
 		UIManager.CloseAllCardUI();
 		UIManager.CloseAllMainUI();

 	  NL2DShopUI ui=UIManager.ShopUI;
 	  ui.SetData();
      UIManager.ShowUI("ShopUI",true);
      UIManager.ShowUI("TopUI",true);
 	}

 	public override void GoSystem(GameObject button){
 		// Does nothing unless the manager's CheckAction("Battle",4) passes. Arena data is then
 		// loaded as a coroutine.
 		if(!UIManager.CheckAction("Battle",4))return;
 		
 		UIManager.CloseAllCardUI();
      StartCoroutine(UIManager.ArenaUI.SetData());
      UIManager.ShowUI("TopUI",true);
 	}
 	

 	void BindEvent(){
        BackButton.InitButton(GoBack);
        MoreButton.InitButton(GoMore);
        MainPageButton.InitButton(GoMainPage);
        WorldButton.InitButton(GoWorld);
        CardButton.InitButton(GoCardPack);
        BookButton.InitButton(GoBook);
        FriendButton.InitButton(GoFriend);
        TowerButton.InitButton(GoTower);
        MallButton.InitButton(GoMall);
        SystemButton.InitButton(GoSystem);
 	}
 	public override void ShowUI(bool active){
 		
 		InitUI();
 		// Records whether the UI was already active before CheckUI runs.
 		bool old=false;
 		if(UIObject)old=UIObject.activeInHierarchy;
 	  	StartCoroutine(CheckUI(active,false));
 	  	
        // Switches to page 1 when opening a UI that was hidden, or when both pages share a state.
        // For example, after SetObject both pages are active, so the next ShowUI(true) hides page
        // 2.
        if(UIObject)if(!old || Page1Object.activeInHierarchy == Page2Object.activeInHierarchy)if(active)SetPageActive(true,false);
 	}
 	
	// Use this for initialization
	public override void Start () {
        // SetObject must come first, because BindEvent dereferences the buttons it creates.
        SetObject();
        BindEvent();
	}
 }
