using System.Collections;
using UnityEngine;

public partial class NL2DWorldMapUI : NL2DBaseUI
{
	public string UIObjectName = "World Map UI";
	
	//=====the map state
	[System.NonSerialized]
	public int MapID;
	[System.NonSerialized]
	public int AreaID;
	[System.NonSerialized]
	public MapInfoContent MapInfoData;
	[System.NonSerialized]
	public int NowNodeID;
	[System.NonSerialized]
	public int TargetID;
	[System.NonSerialized]
	public bool OnMapSaveActive;
	[System.NonSerialized]
	public int FinalStepNum;
	[System.NonSerialized]
	public bool ShowFinalStep;
	[System.NonSerialized]
	public bool OnShowSigilEffect;
	[System.NonSerialized]
	public int NowMapStar;
	[System.NonSerialized]
	public int OnFocusMapSpell;
	[System.NonSerialized]
	public int OnFocusMapSpellAngle;
	[System.NonSerialized]
	public int OnFocusMapSpellAngleLast;
	[System.NonSerialized]
	public int NodeFormulaRootStat;
	[System.NonSerialized]
	public int TmpUIStat = -1;
	[System.NonSerialized]
	public bool ShowInfo;
	[System.NonSerialized]
	public int OnChooseSigilID = -1;
	
	//=====counts (the scene sets them; the counts of the scene's arrays follow their lengths in SetObject)
	public int NodeButtonNumMax;
	public int NodeShowNum;
	public int NodeFocusNum;
	public int NodeEffectNum;
	public int NodeTypeNum;
	// The wheel's five places: MapSpellUp and MapSpellDown wrap the focus at 5.
	public int MapSpellMaxNodeNum = 5;
	public int FilmTestNodeNum;
	public bool UseNodeCircle;
	public bool UseMapBarBack;
	[System.NonSerialized]
	public int NodeSigilListMaxNum;
	[System.NonSerialized]
	public int NodeFormulaMaxNum;
	[System.NonSerialized]
	public int MapFateStatRotationNum;
	[System.NonSerialized]
	public int MapRewardTypeNum;
	
	//=====effect times
	public float NodeSigilStartEffectTime;
	public float NodeSigilPreEffectTime;
	public float NodeSigilEndEffectTime;
	public float NodeSigilWaitEffectTime;
	public float MapSpellNodeEffectTime;
	public float NodeFormulaRootUpValue;
	
	//=====the scene's objects, pictures, panels and effects
	public GameObject[] NodeSigilList = new GameObject[0];
	public GameObject[] NodeSigilStartEffect = new GameObject[0];
	public GameObject[] NodeSigilPreEffect = new GameObject[0];
	public GameObject[] NodeSigilEndEffect = new GameObject[0];
	public GameObject[] MapFateStatRotation = new GameObject[0];
	public GameObject MapFateBossObject;
	public GameObject[] MapRewardTypeObject = new GameObject[0];
	public GameObject BuffLightObject;
	public Texture2D[] ObjTexList = new Texture2D[0];
	public Texture2D[] MapAreaPicArr = new Texture2D[0];
	public Texture2D OldBackTex;
	public NodeFormulaUI[] NodeFormulaList = new NodeFormulaUI[0];
	public MapStarUI MapStar;
	// Map effects by id, and the combined sigil effects by the number of sigils faded less one.
	public MapEffectSet[] MapEffectArr = new MapEffectSet[0];
	public MapEffectSet[] SigilMapEffectArr = new MapEffectSet[0];
	public MapEffectSet TitleSet;
	public MapEffectSet GoldSet;
	public MapEffectSet BuffSet;
	public MapEffectSet SigilInfoSet;
	
	//=====widgets, found in SetObject
	[System.NonSerialized]
	public UILabel MapNameLabel;
	[System.NonSerialized]
	public UILabel MapLevelLabel;
	[System.NonSerialized]
	public UILabel MapInfoLabel;
	[System.NonSerialized]
	public UILabel MapStepLabel;
	[System.NonSerialized]
	public UILabel MapFinalStepLabel;
	[System.NonSerialized]
	public UILabel MapFinalLvLabel;
	[System.NonSerialized]
	public UILabel MapRewardLvLabel;
	[System.NonSerialized]
	public UILabel MapScoreLabel;
	[System.NonSerialized]
	public UILabel MapActionLabel;
	[System.NonSerialized]
	public UITexture MapBackTex;
	[System.NonSerialized]
	public UILabel FightNameLabel;
	[System.NonSerialized]
	public UILabel FightInfoLabel;
	[System.NonSerialized]
	public UITexture FightHeadPic;
	[System.NonSerialized]
	public GameObject InfoObject;
	[System.NonSerialized]
	public GameObject InfoMoreObject;
	[System.NonSerialized]
	public GameObject MapSpellRoot;
	[System.NonSerialized]
	public GameObject NodeFormulaRoot;
	[System.NonSerialized]
	public UITexture[] NodeSigilListFront;
	[System.NonSerialized]
	public UITexture[] NodeSigilListBack;
	[System.NonSerialized]
	public UITexture[] NodeSigilAList;
	[System.NonSerialized]
	public UITexture[] NodeSigilBList;
	[System.NonSerialized]
	public MapNodeButtonUI[] NodeButtonList;
	[System.NonSerialized]
	public MapNodeStatUI[] NodeStatList;
	[System.NonSerialized]
	public MapNodeInfoUI[] NodeInfUI;
	[System.NonSerialized]
	public MapSpellNodeUI[] MapSpellNodeArr = new MapSpellNodeUI[0];
	
	[System.NonSerialized]
	public NL2DButtonUI FightButton;
	[System.NonSerialized]
	public NL2DButtonUI SweepButton;
	[System.NonSerialized]
	public NL2DButtonUI ResetButton;
	[System.NonSerialized]
	public NL2DButtonUI PositionButton;
	[System.NonSerialized]
	public NL2DButtonUI AreaButton;
	[System.NonSerialized]
	public NL2DButtonUI InfoButton;
	[System.NonSerialized]
	public NL2DButtonUI BossButton;
	[System.NonSerialized]
	public NL2DButtonUI GoldButton;
	[System.NonSerialized]
	public NL2DButtonUI BuffButton;
	[System.NonSerialized]
	public NL2DButtonUI MapSpellUpButton;
	[System.NonSerialized]
	public NL2DButtonUI MapSpellDownButton;
	[System.NonSerialized]
	public NL2DButtonUI FormulaUpButton;
	[System.NonSerialized]
	public NL2DButtonUI InfoBackButton;
	[System.NonSerialized]
	public NL2DButtonUI InfoFightButton;
	[System.NonSerialized]
	public NL2DButtonUI InfoSkipButton;
	[System.NonSerialized]
	public NL2DButtonUI InfoMoreShowButton;
	[System.NonSerialized]
	public NL2DButtonUI InfoMoreBackButton;
	[System.NonSerialized]
	public NL2DButtonUI DelSigilButton;
	[System.NonSerialized]
	public NL2DButtonUI TitleFilmButton;
	[System.NonSerialized]
	public NL2DButtonUI[] FilmTestButton;
	
	public partial class NodeFormulaUI
	{
		/// <summary>
		/// Shows a formula (the row hides for none): its sigils, its target sigil (faded below the formula's level),
		/// its name and text, how many times the run made it (num) and its level.
		/// </summary>
		public virtual void SetData( NL2DBaseUIManager uiMgr, StoryMapSet mapManager, MapFormula data, int num, int userRank )
		{
			FData = data;
			SetNum = num;
			if( RootObject )
				RootObject.SetActive( data != null );
			if( data == null )
				return;
			
			int i = 0;
			for( i=0; i<SigilTexList.Length; i++ )
			{
				SigilData sigil = ( i < data.SigilID.Length ) ? mapManager.GetSigilData( data.SigilID[i] ) : null;
				uiMgr.SetCompValue( null, ( sigil == null ) ? null : sigil.Pic, "Texture2D", SigilTexList[i], "UITexture", true, true );
				if( SigilBackList[i] )
					SigilBackList[i].gameObject.SetActive( i < data.SigilID.Length );
			}//for..
			
			bool open = ( userRank >= data.Level );
			SigilData target = mapManager.GetSigilData( data.TargetID );
			Texture2D pic = ( target == null ) ? null : target.Pic;
			uiMgr.SetCompValue( null, open ? pic : null, "Texture2D", TargetTex, "UITexture", true, true );
			uiMgr.SetCompValue( null, open ? null : pic, "Texture2D", TargetFadeTex, "UITexture", true, true );
			if( TargetBack )
				TargetBack.gameObject.SetActive( open );
			if( TargetFadeBack )
				TargetFadeBack.gameObject.SetActive( !open );
			
			uiMgr.SetCompValue( "", data.Name, true, NameLabel, "UILabel", true );
			uiMgr.SetCompValue( "", data.Describe, true, InfoLabel, "UILabel", true );
			uiMgr.SetCompValue( "", num, true, StatLabel, "UILabel", true );
			uiMgr.SetCompValue( "", "LV " + data.Level, true, ContentLabel, "UILabel", true );
		}//public virtual void SetData..
	}//public class NodeFormulaUI..
	
	private UILabel FindLabel( string path )
	{
		return (UILabel)UIManager.FindUIComponent( UIObject, path, "UILabel" );
	}//private UILabel FindLabel..
	
	private UITexture FindTex( GameObject root, string path )
	{
		return (UITexture)UIManager.FindUIComponent( root, path, "UITexture" );
	}//private UITexture FindTex..
	
	private NL2DButtonUI FindButton( string path )
	{
		return new NL2DButtonUI( UIManager, UIObject, path );
	}//private NL2DButtonUI FindButton..
	
	/// <summary>
	/// Finds the manager, the top object and the widgets under "Map Panel/", builds the node buttons, the wheel's
	/// nodes and the film buttons for the counts that the scene sets, takes the counts of the scene's arrays from
	/// their lengths, binds the buttons that BindEvent leaves, readies the scene's panels and effects (closed), and
	/// starts closed.
	/// </summary>
	private void SetObject()
	{
		int i = 0;
		if( UIManager == null )
			UIManager = GameObject.Find( "Data Logic Root" ).GetComponent<NL2DBaseUIManager>();
		if( UIObject == null )
			UIObject = UIManager.FindTopObject( UIObjectName );
		CheckUI( true );
		PanelName = "Map Panel/";
		if( PanelObject == null )
			PanelObject = UIManager.FindUIObject( UIObject, PanelName );
		
		string curPath = PanelName + "Content/";
		MapNameLabel = FindLabel( curPath + "Name Label" );
		MapLevelLabel = FindLabel( curPath + "Level Label" );
		MapInfoLabel = FindLabel( curPath + "Info Label" );
		MapStepLabel = FindLabel( curPath + "Step Label" );
		MapFinalStepLabel = FindLabel( curPath + "Final Step Label" );
		MapFinalLvLabel = FindLabel( curPath + "Final LV Label" );
		MapRewardLvLabel = FindLabel( curPath + "Reward LV Label" );
		MapScoreLabel = FindLabel( curPath + "Score Label" );
		MapActionLabel = FindLabel( curPath + "Action Label" );
		MapBackTex = FindTex( UIObject, curPath + "Back Tex" );
		
		curPath = PanelName + "Fight/";
		FightNameLabel = FindLabel( curPath + "Name Label" );
		FightInfoLabel = FindLabel( curPath + "Info Label" );
		FightHeadPic = FindTex( UIObject, curPath + "Head Tex" );
		FightButton = FindButton( curPath + "Fight Btn" );
		SweepButton = FindButton( curPath + "Sweep Btn" );
		ResetButton = FindButton( curPath + "Reset Btn" );
		PositionButton = FindButton( curPath + "Position Btn" );
		AreaButton = FindButton( curPath + "Area Btn" );
		InfoButton = FindButton( curPath + "Info Btn" );
		BossButton = FindButton( curPath + "Boss Btn" );
		GoldButton = FindButton( curPath + "Gold Btn" );
		BuffButton = FindButton( curPath + "Buff Btn" );
		
		curPath = PanelName + "Info/";
		InfoObject = UIManager.FindUIObject( UIObject, curPath );
		InfoBackButton = FindButton( curPath + "Back Btn" );
		InfoFightButton = FindButton( curPath + "Fight Btn" );
		InfoSkipButton = FindButton( curPath + "Skip Btn" );
		InfoMoreShowButton = FindButton( curPath + "More Btn" );
		InfoMoreObject = UIManager.FindUIObject( UIObject, curPath + "More" );
		InfoMoreBackButton = FindButton( curPath + "More/Back Btn" );
		DelSigilButton = FindButton( PanelName + "Sigil Info/Del Btn" );
		
		//nodes: the button, its info marks and its two sigils under "Node Btn 0i", its mark on the bar at "Stat 0i"
		curPath = PanelName + "Node/";
		NodeButtonList = new MapNodeButtonUI[NodeButtonNumMax];
		NodeStatList = new MapNodeStatUI[NodeButtonNumMax];
		NodeInfUI = new MapNodeInfoUI[NodeButtonNumMax];
		NodeSigilAList = new UITexture[NodeButtonNumMax];
		NodeSigilBList = new UITexture[NodeButtonNumMax];
		for( i=0; i<NodeButtonNumMax; i++ )
		{
			string nodePath = curPath + "Node Btn 0" + i + "/";
			NodeButtonList[i] = new MapNodeButtonUI( UIManager, UIObject, nodePath );
			NodeStatList[i] = new MapNodeStatUI( UIManager, UIObject, curPath + "Stat 0" + i );
			NodeInfUI[i] = new MapNodeInfoUI( UIManager, UIObject, nodePath, NodeFocusNum, NodeEffectNum, NodeTypeNum );
			NodeSigilAList[i] = FindTex( UIObject, nodePath + "Sigil A Tex" );
			NodeSigilBList[i] = FindTex( UIObject, nodePath + "Sigil B Tex" );
		}//for..
		
		//sigil queue: each slot of the scene shows its sigil on "Front Tex" over "Back Tex"
		NodeSigilListMaxNum = NodeSigilList.Length;
		NodeSigilListFront = new UITexture[NodeSigilListMaxNum];
		NodeSigilListBack = new UITexture[NodeSigilListMaxNum];
		for( i=0; i<NodeSigilListMaxNum; i++ )
		{
			NodeSigilListFront[i] = FindTex( NodeSigilList[i], "Front Tex" );
			NodeSigilListBack[i] = FindTex( NodeSigilList[i], "Back Tex" );
			new NL2DButtonUI( UIManager, NodeSigilList[i], "" ).InitButton( OpenSigilInfo, true );
		}//for..
		NodeFormulaMaxNum = NodeFormulaList.Length;
		MapFateStatRotationNum = MapFateStatRotation.Length;
		MapRewardTypeNum = MapRewardTypeObject.Length;
		
		curPath = PanelName + "Spell/";
		MapSpellRoot = UIManager.FindUIObject( UIObject, curPath + "Wheel" );
		MapSpellUpButton = FindButton( curPath + "Up Btn" );
		MapSpellDownButton = FindButton( curPath + "Down Btn" );
		MapSpellNodeArr = new MapSpellNodeUI[MapSpellMaxNodeNum];
		for( i=0; i<MapSpellMaxNodeNum; i++ )
			MapSpellNodeArr[i] = new MapSpellNodeUI( UIManager, MapSpellRoot, "Node 0" + i, i );
		
		NodeFormulaRoot = UIManager.FindUIObject( UIObject, PanelName + "Formula" );
		FormulaUpButton = FindButton( PanelName + "Formula/Up Btn" );
		
		curPath = PanelName + "Film/";
		TitleFilmButton = FindButton( curPath + "Title Btn" );
		FilmTestButton = new NL2DButtonUI[FilmTestNodeNum * 2 + 1];
		for( i=0; i<FilmTestButton.Length; i++ )
		{
			FilmTestButton[i] = FindButton( curPath + "Film Btn 0" + i );
			FilmTestButton[i].InitButton( GoTestFilm );
		}//for..
		
		AreaButton.InitButton( GoArea );
		SweepButton.InitButton( GoSweep );
		DelSigilButton.InitButton( GoDelSigil );
		TitleFilmButton.InitButton( GoTitleFilm );
		
		MapEffectSet[] sets = { TitleSet, GoldSet, BuffSet, SigilInfoSet };
		foreach( MapEffectSet set in sets )
			if( set != null )
				set.SetObject( UIManager );
		if( SigilInfoSet != null && SigilInfoSet.CloseButton != null )
			SigilInfoSet.CloseButton.InitButton( CloseSigilInfo );
		foreach( MapEffectSet set in MapEffectArr )
			if( set != null )
				set.SetObject( UIManager );
		foreach( MapEffectSet set in SigilMapEffectArr )
			if( set != null )
				set.SetObject( UIManager );
		
		InfoBack( null );
		InfoShowBack( null );
		CheckUI( false );
	}//private void SetObject..
	
	/// <summary>Reloads the screen from the map state (after a reset, the new save).</summary>
	public override void Refresh()
	{
		InitUI();
		FreshData();
	}//public override void Refresh..
	
	public void InfoBack( GameObject button )
	{
		ShowInfo = false;
		if( InfoObject )
			InfoObject.SetActive( false );
	}//public void InfoBack..
	
	public void OpenNowInfo( GameObject button )
	{
		ShowInfo = true;
		if( InfoObject )
			InfoObject.SetActive( true );
	}//public void OpenNowInfo..
	
	public void InfoShowMore( GameObject button )
	{
		if( InfoMoreObject )
			InfoMoreObject.SetActive( true );
	}//public void InfoShowMore..
	
	public void InfoShowBack( GameObject button )
	{
		if( InfoMoreObject )
			InfoMoreObject.SetActive( false );
	}//public void InfoShowBack..
	
	/// <summary>Shows the map's boss, its last node: its picture, name and text.</summary>
	public void OpenTitle( GameObject button )
	{
		if( TitleSet == null || MapInfoData == null )
			return;
		NodeContent boss = MapInfoData.NodeContentArr[TargetID];
		TitleSet.Show( UIManager.PlayerPackData.GetMapBossPicID( MapID, TargetID, 1, !UIManager.UseDynamicMapObj ), boss.Name, boss.Describe );
	}//public void OpenTitle..
	
	public void CloseTitle( GameObject button )
	{
		if( TitleSet != null )
			TitleSet.OnClick( null );
	}//public void CloseTitle..
	
	/// <summary>
	/// Shows the sigil of the queue slot clicked, in a saved run on this map, and chooses that slot for Delete; an
	/// empty slot opens nothing.
	/// </summary>
	public void OpenSigilInfo( GameObject button )
	{
		int slot = System.Array.IndexOf( NodeSigilList, button );
		UnityScript.Lang.Array queue = AsScriptArray( AsScriptArray( UIManager.PlayerNet.SaveArr[5] )[0] );
		SigilData sigil = ( OnMapSaveActive && slot < queue.length ) ? UIManager.PlayerPackData.MapInfoManager.GetSigilData( AsScriptInt( queue[slot] ) ) : null;
		if( SigilInfoSet == null || sigil == null )
			return;
		OnChooseSigilID = slot;
		SigilInfoSet.Show( sigil.Pic, "", "" );
	}//public void OpenSigilInfo..
	
	/// <summary>Closes the sigil's panel (its Close button) and drops the sigil chosen there.</summary>
	public void CloseSigilInfo( GameObject button )
	{
		OnChooseSigilID = -1;
		if( SigilInfoSet != null )
			SigilInfoSet.OnClick( null );
	}//public void CloseSigilInfo..
	
	public void OpenGold( GameObject button )
	{
		if( GoldSet != null )
			GoldSet.Show();
	}//public void OpenGold..
	
	/// <summary>Shows the buffs; the light that FreshBuff turned on goes out.</summary>
	public void OpenBuff( GameObject button )
	{
		if( BuffLightObject )
			BuffLightObject.SetActive( false );
		if( BuffSet != null )
			BuffSet.Show();
	}//public void OpenBuff..
	
	/// <summary>Lights the buff button's light for a new buff.</summary>
	public void FreshBuff()
	{
		if( BuffLightObject )
			BuffLightObject.SetActive( true );
	}//public void FreshBuff..
	
	/// <summary>Plays the manager's screen effect id.</summary>
	public void ShowEffect( int id )
	{
		UIManager.ShowEffect( id );
	}//public void ShowEffect..
	
	/// <summary>Turns the spell wheel so that the focused node comes to the place of node 0.</summary>
	public void SetRotation()
	{
		if( MapSpellRoot )
			MapSpellRoot.transform.localEulerAngles = new Vector3( 0, 0, -OnFocusMapSpellAngle * 360.0f / MapSpellMaxNodeNum );
	}//public void SetRotation..
	
	private IEnumerator PlayEffectSet( MapEffectSet set, Texture2D tex )
	{
		set.Show( tex, "", "" );
		yield return new WaitForSeconds( set.LastTime );
		set.OnClick( null );
	}//private IEnumerator PlayEffectSet..
	
	/// <summary>Plays map effect id for its time; an id that the scene has no effect for plays nothing.</summary>
	public IEnumerator ShowMapEffect( int id )
	{
		if( id < 0 || id >= MapEffectArr.Length || MapEffectArr[id] == null )
			yield break;
		yield return StartCoroutine( PlayEffectSet( MapEffectArr[id], null ) );
	}//public IEnumerator ShowMapEffect..
	
	/// <summary>Plays the combined effect of num+1 sigils faded together, with the picture of sigil type.</summary>
	public IEnumerator ShowSigilMapEffect( int type, int num )
	{
		if( num < 0 || num >= SigilMapEffectArr.Length || SigilMapEffectArr[num] == null )
			yield break;
		SigilData sigil = UIManager.PlayerPackData.MapInfoManager.GetSigilData( type );
		yield return StartCoroutine( PlayEffectSet( SigilMapEffectArr[num], ( sigil == null ) ? null : sigil.Pic ) );
	}//public IEnumerator ShowSigilMapEffect..
	
	/// <summary>Plays the gain (add) or loss effect of the wheel's node id.</summary>
	public IEnumerator ShowMapSpellNodeEffect( bool add, int id )
	{
		GameObject effect = add ? MapSpellNodeArr[id].AddEffect : MapSpellNodeArr[id].SubEffect;
		if( effect == null )
			yield break;
		effect.SetActive( true );
		yield return new WaitForSeconds( MapSpellNodeEffectTime );
		effect.SetActive( false );
	}//public IEnumerator ShowMapSpellNodeEffect..
	
	/// <summary>
	/// Waits a frame, so that a sigil replay started with this refresh has begun; the fight and story buttons are
	/// off while it plays, and on again after it.
	/// </summary>
	public IEnumerator SetEffectButton()
	{
		NL2DButtonUI[] buttons = { FightButton, InfoFightButton, InfoSkipButton, SweepButton, DelSigilButton };
		yield return null;
		while( OnShowSigilEffect )
		{
			foreach( NL2DButtonUI button in buttons )
				button.SetActive( false );
			yield return null;
		}//while..
		foreach( NL2DButtonUI button in buttons )
			button.SetActive( true );
	}//public IEnumerator SetEffectButton..
}//public class NL2DWorldMapUI..
