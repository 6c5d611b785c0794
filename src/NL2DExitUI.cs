 /*
  * Runs a quit-confirmation dialog. Start finds the "Exit UI" panel, wraps its Okey and Cancel
  * buttons, and binds them. Okey quits the application and Cancel hides the dialog.
  */
 using System;
 using UnityEngine;
 
 [Serializable]
 public class NL2DExitUI:NL2DBaseUI{
 	
 	public string UIObjectName;
	
	[NonSerialized]
	public NL2DButtonUI OkeyButton;
	[NonSerialized]
	public NL2DButtonUI CancelButton;

	public NL2DExitUI(){
 		UIObjectName="Exit UI";
 	}
 	
  	void SetObject(){

 		if(UIManager==null)UIManager=GameObject.Find("Data Logic Root").GetComponent<NL2DBaseUIManager>();
 		if(UIObject==null)UIObject=UIManager.FindTopObject(UIObjectName);
		// The dialog is shown while its panel and buttons are looked up, and then hidden at the
		// end.
		ShowUI(true);
		
		string objectname="Exit UI Panel/";
		
		PanelName=objectname;
		if(PanelObject==null)PanelObject=UIManager.FindUIObject(UIObject,objectname);		
		
		if(OkeyButton==null)OkeyButton=new NL2DButtonUI(UIManager,UIObject,objectname+"Okey Btn");	
		if(CancelButton==null)CancelButton=new NL2DButtonUI(UIManager,UIObject,objectname+"Cancel Btn");	
		
		ShowUI(false);
 	}
 	
 	
 	public override void OnExit(GameObject button){
 		
 		print("exit");
 		
 		Application.Quit();
 	}
 	
 	public override void OnCancel(GameObject button){
		
		ShowUI(false);
 		
 	}
 	 	
 	void BindEvent(){
 		
  		// Binding is skipped for any button that is still null.
  		if(OkeyButton!=null)OkeyButton.InitButton(OnExit);
   		if(CancelButton!=null)CancelButton.InitButton(OnCancel);
 	}
 	
 	
 	public override void ShowUI(bool active){
 		
        InitUI();
        StartCoroutine(CheckUI(active,false));
 	}
	
	// Use this for initialization
	public override void Start () {
        SetObject();
        BindEvent();
	}
	
 }
