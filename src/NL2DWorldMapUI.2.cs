/*
 * Partial of a world-map UI class that holds three nested helpers: a pop-up effect panel, per-node
 * focus, effect and type indicators, and a data holder for a formula panel. It also holds a
 * coroutine that replays sigil queue changes from the saved history, and button handlers that send
 * story, reset, fight and sweep requests through UIManager.PlayerNet before refreshing the view.
 * Save data is read from PlayerNet.SaveArr as nested UnityScript arrays, unpacked with
 * AsScriptArray and AsScriptInt. DoActiveStory compares node condition values from before and
 * after its request to choose which map effects to play, then restarts ShowSigilEffect. Start
 * calls SetObject and then BindEvent, which wires every button that is present to its handler.
 */
using System.Collections;
using UnityEngine;

public partial class NL2DWorldMapUI : NL2DBaseUI
{
	[System.Serializable]
	public class MapEffectSet
	{
		/// <summary>
		/// Root of the pop-up panel; when it is null, SetObject stops early and Show and OnClick do
		/// nothing.
		/// </summary>
		public GameObject RootObject;
		public GameObject ButtonObject;
		[System.NonSerialized]
		public NL2DButtonUI CloseButton;
		[System.NonSerialized]
		public NL2DBaseUIManager UIManager;
		public UITexture ShowTexture;
		public UILabel ShowLabel;
		public UILabel ShowInfo;
		/// <summary>
		/// Defaults to 3 seconds in the constructor and is not read anywhere in this class.
		/// </summary>
		public float LastTime;
		
		public MapEffectSet()
		{
			CloseButton = null;
			RootObject = null;
			ButtonObject = null;
			LastTime = 3.0f;
		}//public MapEffectSet..
		
		/// <summary>
		/// Stores the manager first, because Show needs it even when RootObject is missing. When no
		/// button was assigned, it looks one up under the root's name plus "/Close Btn". It then
		/// wires the close button to OnClick and calls OnClick(null) once, so the panel starts
		/// hidden.
		/// </summary>
		public virtual void SetObject(NL2DBaseUIManager uiMgr)
		{
			UIManager = uiMgr;
			if( RootObject == null )
				return;
			string rootStr = RootObject.name;
			if( ButtonObject == null )
				ButtonObject = UIManager.FindUIObject( ButtonObject, rootStr + "/Close Btn" );
			CloseButton = new NL2DButtonUI( null, ButtonObject, "" );
			CloseButton.InitButton( OnClick );
			OnClick( null );
		}//public virtual void SetObject..
		
		
		public virtual void OnClick(GameObject button)
		{
			if( RootObject )
				RootObject.SetActive( false );
		}//public virtual void OnClick..
		
		public virtual void Show()
		{
			Show( null, "", "" );
		}//public virtual void Show..
		
		/// <summary>
		/// Pushes the texture and both strings into the assigned widgets through the manager, then
		/// activates the root. The parameterless overload passes a null texture and empty strings.
		/// </summary>
		public virtual void Show( Texture2D tex, string head, string info )
		{
			if( RootObject )
			{
				UIManager.SetCompValue( null, tex, "Texture2D", ShowTexture, "UITexture", true, true );
				UIManager.SetCompValue( "", head, true, ShowLabel, "UILabel", true );
				UIManager.SetCompValue( "", info, true, ShowInfo, "UILabel", true );
				RootObject.SetActive( true );
			} //if..
		}//public virtual void Show..
	
	}//public class MapEffectSet..
	
	[System.Serializable]
	public class MapNodeInfoUI
	{
		public GameObject[] NodeFocusObject;
		public GameObject[] NodeEffectObject;
		public GameObject[] NodeTypeObject;
		public GameObject[] NodeTypeActiveObject;
		public GameObject[] NodeTypeFadeObject;
		
		public MapNodeInfoUI()
		{

		}//public MapNodeInfoUI..
		
		/// <summary>
		/// Each array is filled by path lookups under rootName, with the index appended after a
		/// literal "0". For example, focus index 3 resolves to "Focus/Focus Tex/Focus Tex 03", and
		/// type index 2 resolves to "Type/Type 02" with children "Show 00" and "Show 01". An index
		/// of 10 would yield "010".
		/// </summary>
		public MapNodeInfoUI( NL2DBaseUIManager uiMgr, GameObject UIObject, string rootName, int fNum, int eNum, int tNum )
		{
			int i = 0;
			
			NodeFocusObject = new GameObject[fNum];
			for( i=0; i<NodeFocusObject.Length; i++ )
				NodeFocusObject[i] = uiMgr.FindUIObject( UIObject, rootName + "Focus/Focus Tex/Focus Tex 0" + i );
			
			NodeEffectObject = new GameObject[eNum];
			for( i=0; i<NodeEffectObject.Length; i++ )
				NodeEffectObject[i] = uiMgr.FindUIObject( UIObject, rootName + "Effect/Effect 0" + i );
			
			NodeTypeObject = new GameObject[tNum];
			NodeTypeActiveObject = new GameObject[tNum];
			NodeTypeFadeObject = new GameObject[tNum];
			for( i=0; i<NodeTypeObject.Length; i++ )
			{
				NodeTypeObject[i] = uiMgr.FindUIObject( UIObject, rootName + "Type/Type 0" + i );
				NodeTypeActiveObject[i] = uiMgr.FindUIObject( UIObject, rootName + "Type/Type 0" + i + "/Show 00" );
				NodeTypeFadeObject[i] = uiMgr.FindUIObject( UIObject, rootName + "Type/Type 0" + i + "/Show 01" );
			} //for..
			
		}//public MapNodeInfoUI..
		
		/// <summary>
		/// Shows only the focus object whose index equals id. An id outside the array, such as -1,
		/// hides them all. SetActive is only called when the state actually changes.
		/// </summary>
		public virtual void SetFocus( int id )
		{
			int i = 0;
			bool active = false;
			for( i=0; i<NodeFocusObject.Length; i++ )
			{
				active = (id==i);
				if( NodeFocusObject[i] != null && NodeFocusObject[i].activeSelf != active )
					NodeFocusObject[i].SetActive( active );
			}//for..
		}//public virtual void SetFocus..
		
		/// <summary>
		/// Works the same way as SetFocus, but on the effect objects.
		/// </summary>
		public virtual void SetEffect( int id )
		{
			int i = 0;
			bool active = false;
			for( i=0; i<NodeEffectObject.Length; i++ )
			{
				active = (id==i);
				if( NodeEffectObject[i] != null && NodeEffectObject[i].activeSelf != active )
					NodeEffectObject[i].SetActive( active );
			}//for..
		}//public virtual void SetEffect..
		
		
		/// <summary>
		/// Only the type object at index id stays visible. Every type object that exists gets its
		/// two children set as opposites: with active true, "Show 00" is on and "Show 01" is off.
		/// The children are skipped when their parent slot is null.
		/// </summary>
		public virtual void SetType( int id, bool active )
		{
			int i = 0;
			bool oneActive = false;
			for( i=0; i<NodeTypeObject.Length; i++ )
			{
				oneActive = (id==i);
				if( NodeTypeObject[i] != null )
				{
					if( NodeTypeObject[i].activeSelf != oneActive )
						NodeTypeObject[i].SetActive( oneActive );
					
					if( NodeTypeActiveObject[i] != null && NodeTypeActiveObject[i].activeSelf != active )
						NodeTypeActiveObject[i].SetActive( active );
					if( NodeTypeFadeObject[i] != null && NodeTypeFadeObject[i].activeSelf == active )
						NodeTypeFadeObject[i].SetActive( !active );
				}//if..
			}//for..
		}//public virtual void SetType..		
	}//public class MapNodeInfoUI..
	
	[System.Serializable]
	public partial class NodeFormulaUI
	{
		public NL2DWorldMapUI MapUI;
		public GameObject RootObject;
		public UITexture[] SigilTexList;
		public UITexture[] SigilBackList;
		public UITexture TargetTex;
		public UITexture TargetBack;
		public NL2DButtonUI ActiveButton;
		public UILabel NameLabel;
		public UILabel InfoLabel;
		public UILabel StatLabel;
		public UILabel ContentLabel;
		public UITexture TargetFadeTex;
		public UITexture TargetFadeBack;
		public MapFormula FData;
		public int SetNum;
		public MainFunc onClickFunc;
		
		public NodeFormulaUI()
		{
			// Both sigil lists are sized for four entries.
			SigilTexList = new UITexture[4];
			SigilBackList = new UITexture[4];
		}//public NodeFormulaUI..
	}//public class NodeFormulaUI..
	
	/// <summary>
	/// Save data arrives as untyped objects. A value that is not already a UnityScript array is
	/// coerced through the Boo runtime before the cast.
	/// </summary>
	private static UnityScript.Lang.Array AsScriptArray( object value )
	{
		if( !(value is UnityScript.Lang.Array) )
			value = Boo.Lang.Runtime.RuntimeServices.Coerce( value, typeof(UnityScript.Lang.Array) );
		return (UnityScript.Lang.Array)value;
	}//private static UnityScript.Lang.Array AsScriptArray..
	
	private static int AsScriptInt( object value )
	{
		return Boo.Lang.Runtime.RuntimeServices.UnboxInt32( value );
	}//private static int AsScriptInt..
	
	/// <summary>
	/// Replays the history's effect queue against the start queue, but only when the save belongs
	/// to this map. Each queue entry is [type, list of [slot, value] pairs]. Type 0 appends values
	/// to the queue. Type 1 fades a contiguous range and splices it out. Type 3 fades the marked
	/// slots and rebuilds the queue without them. Type 2 fades everything and starts from an empty
	/// queue. OnShowSigilEffect stays true while the replay runs.
	/// </summary>
	public override IEnumerator ShowSigilEffect()
	{
		//SigilEffect
		UnityScript.Lang.Array dataArr = UIManager.PlayerNet.SaveArr;
		UnityScript.Lang.Array statArr = AsScriptArray( dataArr[0] );
		UnityScript.Lang.Array condArr = AsScriptArray( dataArr[1] );
		UnityScript.Lang.Array hisArr = AsScriptArray( dataArr[5] );
			UnityScript.Lang.Array nodeQueueArr = AsScriptArray( hisArr[0] );
			UnityScript.Lang.Array nodeCondArr = AsScriptArray( hisArr[1] );
			UnityScript.Lang.Array nodePassArr = AsScriptArray( hisArr[2] );
			UnityScript.Lang.Array mapKeyArr = AsScriptArray( hisArr[3] );
			UnityScript.Lang.Array allCondArr = AsScriptArray( hisArr[4] );
			UnityScript.Lang.Array startQueueArr = AsScriptArray( hisArr[5] );
			UnityScript.Lang.Array effectQeueuArr = AsScriptArray( hisArr[6] );
		
		int saveMapID = AsScriptInt( statArr[1] );
		int saveNodeID = AsScriptInt( statArr[2] );
		int saveParam1 = AsScriptInt( statArr[3] );
		int saveParam2 = AsScriptInt( statArr[4] );
		// A save counts as non-empty when either parameter is non-negative and both the map and
		// node ids are valid. For example, params (-1, 3) with map 2 and node 0 give true.
		bool saveNotEmpty = ( ( saveParam1 >= 0 || saveParam2 >= 0 ) && saveMapID >= 0 && saveNodeID >= 0 );
		
		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;
		
		int i = 1;
		int j = 0;
		MapInfoData = UIManager.PlayerPackData.GetMapInfo( MapID );
		UnityScript.Lang.Array getNode = new UnityScript.Lang.Array();
		
		if( saveMapID==MapID && saveNotEmpty )
			getNode = startQueueArr;
		else //若不是相同的ID 則不Loop..
		{
			OnShowSigilEffect = false;
			yield break;
		} //if..
		
		OnShowSigilEffect = true;
		
		//先隱藏顯示..
		UnityScript.Lang.Array createArr = new UnityScript.Lang.Array();
		// createArr holds one -1 marker per sigil slot, and each slot is first drawn in mode -1
		// from the start queue.
		for( i=0; i<NodeSigilListMaxNum; i++ )
		{
			createArr.push( -1 );
			StartCoroutine( SetQueueSigil( i, getNode, -1 ) );
		}//for i..
		
		int showLen = effectQeueuArr.length;
		int chkNum = 0;
		for( i=0; i<showLen; i++ )
		{
			UnityScript.Lang.Array showQueue = AsScriptArray( effectQeueuArr[i] ); //取得一次性的狀態設定
			int showtype = AsScriptInt( showQueue[0] ); //取得是否要移除初始動作
			UnityScript.Lang.Array showArr = AsScriptArray( showQueue[1] ); //取得一次性的狀態資料
			int showNum = showArr.length; //取得一次性的狀態數量
			
			// Type 2 entries run even with an empty pair list, because they reset the whole queue.
			if( showNum < 1 && showtype != 2 ) //如果沒有動作..
				continue;
			int nodeArrLen = getNode.length;
			chkNum = 0; //初始化有檢查
			
			UnityScript.Lang.Array eleArr=null; //檢查用暫存
			int eleid=-1;
			int elevalue=-1;
			int startNodeid=-1;
			int startNodeType=-1;
			
			// Each valid pair appends its value to the queue and draws its slot in mode 0. Pairs
			// with fewer than two elements are skipped and not counted.
			if( showtype==0 )
			{
				for( j=0; j<showNum; j++ )
				{
					eleArr = AsScriptArray( showArr[j] );
					if( eleArr.length < 2 )
						continue; //無法判定的區域返回
					eleid = AsScriptInt( eleArr[0] );
					elevalue = AsScriptInt( eleArr[1] );
					++chkNum;
					getNode.push( elevalue );
					StartCoroutine( SetQueueSigil( eleid, getNode, 0 ) );
				}//for j..
				
				// Waits out the start animation only when at least one pair was applied.
				if( chkNum > 0 )
					yield return new WaitForSeconds( (NodeSigilStartEffectTime+0.1f) );
			} //if..
			
			if( showtype==1 || showtype==3 ) //fade only or fade & delete
			{
				for( j=0; j<showNum; j++ ) //先設定淡出
				{
					eleArr = AsScriptArray( showArr[j] );
					if( eleArr.length < 2 )
						continue; //無法判定的區域返回
					eleid = AsScriptInt( eleArr[0] );
					elevalue = AsScriptInt( eleArr[1] );
					// The first valid pair gives the start of the splice range and the node type
					// passed to the map effect.
					if( startNodeid < 0 )
					{
						startNodeid = eleid;
						startNodeType = elevalue;
					}//if..
					++chkNum;
					// A 0 marks the slot as fading, so type 3 can drop it when the queue is
					// rebuilt.
					createArr[eleid] = 0; //確認是不是有效型態 無效的移除
					StartCoroutine( SetQueueSigil( eleid, getNode, 1 ) );
				}//for j..
				
				// Removes showNum values starting at the first pair's slot. For example, a first
				// slot of 2 and showNum 3 removes queue entries 2 to 4.
				if( showtype==1 )
					getNode.splice( startNodeid, showNum ); //先移除掉範圍
				else
				{
					// Keeps, in order, the queue values whose slots were not marked and still lie
					// inside the current queue.
					UnityScript.Lang.Array newArr = new UnityScript.Lang.Array();
					for( j=0; j<NodeSigilListMaxNum; j++ )
						if( Boo.Lang.Runtime.RuntimeServices.EqualityOperator( createArr[j], -1 ) && getNode.length > j )
						{
							elevalue = AsScriptInt( getNode[j] );
							newArr.push( elevalue );
						} //if..
					getNode = newArr;
				}//if..
				// The list is rebuilt, so its fade markers are cleared for the next entry.
				for( j=0; j<NodeSigilListMaxNum; j++ )
					createArr[j] = -1;

				if( chkNum > 0 )
				{
					// The extra sigil map effect only plays for a type 1 entry that faded more
					// than one slot; its count is showNum minus one.
					if( showtype==1 && chkNum > 1 )
						StartCoroutine( ShowSigilMapEffect( startNodeType, showNum-1 ) );
					yield return new WaitForSeconds( (NodeSigilPreEffectTime+NodeSigilEndEffectTime+0.1f) );
				}//if..			

				// After the fade delay, every slot is redrawn in mode 2 from the updated queue.
				for( j=0; j<NodeSigilListMaxNum; j++ ) //再新增上
					StartCoroutine( SetQueueSigil( j, getNode, 2 ) );
				
				if( chkNum > 0 )
					yield return new WaitForSeconds( (NodeSigilStartEffectTime+0.1f) );
			} //if..
			
			if( showtype==2 ) //新關卡 fade & add
			{
				// Forcing chkNum to 8 makes the waits below, and the final wait after the entry,
				// always run for a type 2 entry.
				chkNum = 8;
				
				for( j=0; j<NodeSigilListMaxNum; j++ )
					StartCoroutine( SetQueueSigil( j, getNode, 1 ) );
				getNode = new UnityScript.Lang.Array();
				
				if( chkNum > 0 )
				{
					StartCoroutine( ShowMapEffect( 7 ) );
					StartCoroutine( ShowMapEffect( 8 ) );
					yield return new WaitForSeconds( (NodeSigilPreEffectTime+NodeSigilEndEffectTime+0.1f) );
				}//if..
				
				for( j=0; j<NodeSigilListMaxNum; j++ ) //再新增上
					StartCoroutine( SetQueueSigil( j, getNode, 2 ) );

				if( chkNum > 0 )
					yield return new WaitForSeconds( (NodeSigilStartEffectTime+0.1f) );
			}//if..
			
			// A pause between entries, taken only when the entry changed something.
			if( chkNum > 0 )
				yield return new WaitForSeconds( (NodeSigilWaitEffectTime+0.1f) );
		}//for i..
		
		OnShowSigilEffect = false;
	}//public override IEnumerator ShowSigilEffect..
	
	public override void GoArea( GameObject button )
	{
		TmpUIStat = -1;
		
		// When the info panel is open, the button closes it instead of leaving the map.
		if( ShowInfo )
			InfoBack( null );
		else
		{
			UIManager.ShowUI( "WorldMapUI", false );
			UIManager.WorldAreaUI.SetData( AreaID, MapInfoData.TypeID );
			UIManager.ShowUI( "WorldAreaUI", true );
		}//if..
	}//public override void GoArea..
	
	/// <summary>
	/// Snapshots the history's node condition array before the request, because SaveArr is read
	/// again afterwards for comparison. It gives up silently on a failed pack status or a result
	/// flag of -1. On success it closes the info, title and sigil panels, plays effects, then
	/// refreshes rotation and data and restarts the sigil replay.
	/// </summary>
	public override IEnumerator DoActiveStory( int mid, int sid, int param )
	{
		if( !OnMapSaveActive ) //不可啟動
			yield break;
		
		if( FinalStepNum > 0 )
			ShowFinalStep = true;
		else
			ShowFinalStep = false;
		//=====
		UnityScript.Lang.Array dataArr = UIManager.PlayerNet.SaveArr;
		UnityScript.Lang.Array statArr = AsScriptArray( dataArr[0] );
		UnityScript.Lang.Array condArr = AsScriptArray( dataArr[1] );
		UnityScript.Lang.Array hisArr = AsScriptArray( dataArr[5] );
			UnityScript.Lang.Array oldNodeCondArr = AsScriptArray( hisArr[1] );
		
		yield return StartCoroutine( UIManager.PlayerNet.DoStorySet( mid, sid, param ) );
		
		if( UIManager.PlayerNet.GetPackStat( true ) == PackStatEnum.PACK_STAT_SUCCESS )
		{
			//=====
			int chkRd = AsScriptInt( UIManager.PlayerNet.StorySetArr[0] ); //成功失敗判定
			if( chkRd == -1 ) //等於-1 驗證失敗
				yield break;
			//====
			
			InfoBack( null );
			CloseTitle( null );
			CloseSigilInfo( null );
			
			dataArr = UIManager.PlayerNet.SaveArr;
			statArr = AsScriptArray( dataArr[0] );
			condArr = AsScriptArray( dataArr[1] );
			hisArr = AsScriptArray( dataArr[5] );
				UnityScript.Lang.Array newNodeCondArr = AsScriptArray( hisArr[1] );
				
			// Compares the first ten node condition values. Each index that changed plays the map
			// effect with that same index; for example, a change at index 6 plays
			// ShowMapEffect(6).
			for(var i=0; i<10; i++)
			{
				//檢查hisArr中 condArr是否有不同於 newNodeCondArr 驗證時可以知道是否有顯示LightEffect下標的問題 限數值問題
				int oldN = AsScriptInt( oldNodeCondArr[i] );
				int newN = AsScriptInt( newNodeCondArr[i] );
				if( oldN != newN )
					StartCoroutine( ShowMapEffect( i ) );
			} //for i..

			if( mid == 0 )
			{
				if( sid == 50 ) //略過戰鬥
				{
					ShowEffect( 1 );
					ShowEffect( 2 );
				}//if..
				else if( sid < 4 ) //NodeType 0-3 顯示光亮
					StartCoroutine( ShowMapEffect( sid ) );
				else
					StartCoroutine( ShowMapEffect( 9 ) ); //正常過關
					
				// This check is separate from the chain above, so a sid of 100 or more plays
				// effect 9 and also refreshes the buff display.
				if( sid >= 100 ) //NodeType 100以上 顯示Buff燈號
					FreshBuff();
			}//if..
			else if( mid == 4 ) //刪除法陣
				ShowEffect( 2 );

			SetRotation();
			FreshData();
			StartCoroutine( ShowSigilEffect() );
		}//if..
	}//public override IEnumerator DoActiveStory..
	
	/// <summary>
	/// Guards on OnMapSaveActive here as well, so no coroutine is started when activation is not
	/// allowed.
	/// </summary>
	public override void ActiveStory( int mid, int sid, int param )
	{
		if( !OnMapSaveActive ) //不可啟動
			return;
		StartCoroutine( DoActiveStory( mid, sid, param ) );
	}//public override void ActiveStory..	
	
	public override void GoSkipFight( GameObject button )
	{
		TmpUIStat = -1;
		// Story 0 with sid 50 is the skip-fight path inside DoActiveStory.
		ActiveStory( 0, 50, 0 );
	}//public override void GoSkipFight..
	

	public override void GoDelSigil( GameObject button )
	{
		TmpUIStat = -1;
		// Only sigil ids 0 to 7 are sent for deletion.
		if( OnChooseSigilID >= 8 || OnChooseSigilID < 0 )
			return;
		ActiveStory( 4, OnChooseSigilID, 0 );
	}//public override void GoDelSigil..	
	
	public override IEnumerator DoReset()
	{
		ShowFinalStep = true;
		// A target of -1 asks the fight request for a map reset; on success, Refresh updates the
		// current state before the effect is shown.
		yield return StartCoroutine( UIManager.PlayerNet.DoStoryFight( -1, MapID, false, false ) );
		
		if( UIManager.PlayerNet.GetPackStat( true ) == PackStatEnum.PACK_STAT_SUCCESS )
		{
			StartCoroutine( ShowMapEffect( 5 ) );
			Refresh(); //更新當前資訊 - 很重要
			ShowEffect( 2 );
		}//if..	
	}//public override IEnumerator DoReset..	

	public override void Reset( GameObject button )
	{
		TmpUIStat = -1;
		if( !OnMapSaveActive ) //不可啟動
			return;
		StartCoroutine( DoReset() );
	}//public override void Reset..	

	public override void GoFight( GameObject button )
	{
		TmpUIStat = -1;
		FreshData();
		
		PackData playerData = UIManager.PlayerPackData;
		//領導力比較 true 為達到... false 為未達到
		if( !playerData.CheckLeadrship( false ) )
		{
			UIManager.InfoUI.ShowInfo( InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP );
			return;
		}//if..
		
		if( UIManager.CheckBattleEmpty( true ) ) //檢查有沒有可用來戰鬥的人員
			return;
		UIManager.OnBattleMapID = MapID;
		UIManager.OnBattleNodeID = NowNodeID;
		UIManager.OnBattleMapType = -1;
		
		// The request is started without waiting for it. Its last argument is true when the map
		// has no stars yet or the guide forces films. ShowFinalStep is set straight away.
		StartCoroutine( UIManager.PlayerNet.DoStoryFight( TargetID, MapID, false, (NowMapStar<1||UIManager.GuideUI.SetAlwaysShowFilm>0) ) );
		ShowFinalStep = true;
	}//public override void GoFight..
	
	public override void GoSweep( GameObject button )
	{
		FreshData();
		PackData playerData = UIManager.PlayerPackData;
		//領導力比較 true 為達到... false 為未達到
		if( !playerData.CheckLeadrship( false ) )
		{
			UIManager.InfoUI.ShowInfo( InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP );
			return;
		} //if..
		
		if( UIManager.CheckBattleEmpty( true ) ) //檢查有沒有可用來戰鬥的人員
			return;
		StartCoroutine( DoSweep() );
	}//public override void GoSweep..
	
	/// <summary>
	/// Records the map with node id -1 for the sweep, then waits for the request. The reward screen
	/// appears only when the first command status is non-negative. OnRequest is cleared whether or
	/// not the request succeeded.
	/// </summary>
	public override IEnumerator DoSweep()
	{
		TmpUIStat = -1;
		
		UIManager.OnBattleMapID = MapID;
		UIManager.OnBattleNodeID = -1;
		UIManager.OnBattleMapType = -1;
		ShowFinalStep = true;
		yield return StartCoroutine( UIManager.PlayerNet.DoStoryFight( TargetID, MapID, true, false ) );
		
		if( UIManager.PlayerNet.GetPackStat( true ) == PackStatEnum.PACK_STAT_SUCCESS )
		{
			int storyActionRd = AsScriptInt( UIManager.PlayerNet.SaveCmdStat[0] );
			if( storyActionRd >= 0 )
				UIManager.RewardUI.ShowWipeReward( MapID );
			StartCoroutine( UIManager.WaitingUI.ShowStat( 0 ) );
		}//if..
		UIManager.PlayerNet.OnRequest = false; //離開等待模式
	}//public override IEnumerator DoSweep..
	
	public override void GoTitleFilm( GameObject button )
	{
		if( MapID < 0 )
			return;
		UIManager.FilmUI.ShowFilm( MapID, -1, false, null );
	}//public override void GoTitleFilm..	
	
	/// <summary>
	/// Button 0 plays the map's title film. Node i (counting from 1) owns buttons 1+(i-1)*2 and the
	/// next one: for i=2 these are buttons 3 and 4, both showing node film 1, with the flag false
	/// for the first and true for the second.
	/// </summary>
	public override void GoTestFilm( GameObject button )
	{
		if( FilmTestButton[0].Button && button.name == FilmTestButton[0].Button.gameObject.name )
		{
			UIManager.FilmUI.ShowFilm( MapID, -1, false, null );
			return;
		} //if..
		
		int i=0;
		for( i=1; i<=FilmTestNodeNum; i++ )
		{
			int rd = 1 + (i-1)*2;
			UIButton compO = FilmTestButton[rd].Button;
			if( compO && button.name == compO.gameObject.name )
			{
				UIManager.FilmUI.ShowFilm( MapID, i-1, false, null );
				return;
			}//if..
			
			compO = FilmTestButton[rd+1].Button;
			if( compO && button.name == compO.gameObject.name )
			{
				UIManager.FilmUI.ShowFilm( MapID, i-1, true, null );
				return;
			}//if..
		} //for i..
	}//public override void GoTestFilm..
	
	public override void OpenPosition( GameObject button )
	{
		TmpUIStat = -1;
		UIManager.PositionUI.SetData( true, this, GoArea );
		UIManager.ShowUI( "PositionUI", true );
	}//public override void OpenPosition..
	
	public override void Empty( GameObject button )
	{
	}//public override void Empty..
	
	/// <summary>
	/// The focused spell index wraps through 0 to 4, so 4 goes back to 0, while the angle counter
	/// keeps growing and its previous value is kept for the transition. TmpUIStat 6 marks the
	/// upward step before FreshData runs.
	/// </summary>
	public override void MapSpellUp( GameObject button )
	{
		OnFocusMapSpell += 1;
		if( OnFocusMapSpell >= 5 )
			OnFocusMapSpell = 0;
		OnFocusMapSpellAngleLast = OnFocusMapSpellAngle;
		OnFocusMapSpellAngle += 1;
		TmpUIStat = 6;
		FreshData();
	}//public override void MapSpellUp..
	
	public override void MapSpellDown( GameObject button )
	{
		// This is the mirror of MapSpellUp: 0 wraps to 4, and TmpUIStat 7 marks the downward step.
		OnFocusMapSpell -= 1;
		if( OnFocusMapSpell < 0 )
			OnFocusMapSpell = 4;
		OnFocusMapSpellAngleLast = OnFocusMapSpellAngle;
		OnFocusMapSpellAngle -= 1;
		TmpUIStat = 7;
		FreshData();
	}//public override void MapSpellDown..
	
	/// <summary>
	/// Toggles the formula root between two heights that are NodeFormulaRootUpValue apart. State 0
	/// means it sits lower and the next press raises it.
	/// </summary>
	public override void UpFormulaRoot( GameObject button )
	{
		float target;
		Vector3 pos;
		if( NodeFormulaRootStat==0 )
		{
			NodeFormulaRootStat = 1;
			target = NodeFormulaRoot.transform.localPosition.y + NodeFormulaRootUpValue;
			pos = NodeFormulaRoot.transform.localPosition;
			pos.y = target;
			NodeFormulaRoot.transform.localPosition = pos;
		}
		else
		{
			NodeFormulaRootStat = 0;
			target = NodeFormulaRoot.transform.localPosition.y - NodeFormulaRootUpValue;
			pos = NodeFormulaRoot.transform.localPosition;
			pos.y = target;
			NodeFormulaRoot.transform.localPosition = pos;
		}//if..
	}//public override void UpFormulaRoot..
	
	/// <summary>
	/// Each button is wired only when it exists. GoFight is bound to both the main fight button and
	/// the info panel's fight button.
	/// </summary>
	private void BindEvent()
	{
		if( FightButton != null )
			FightButton.InitButton( GoFight );
		if( InfoSkipButton != null )
			InfoSkipButton.InitButton( GoSkipFight );
		if( InfoButton != null )
			InfoButton.InitButton( OpenNowInfo );
		if( BossButton != null )
			BossButton.InitButton( OpenTitle );
		if( GoldButton != null )
			GoldButton.InitButton( OpenGold );
		if( ResetButton != null )
			ResetButton.InitButton( Reset );
		if( BuffButton != null )
			BuffButton.InitButton( OpenBuff );
		if( MapSpellUpButton != null )
			MapSpellUpButton.InitButton( MapSpellUp );
		if( MapSpellDownButton != null )
			MapSpellDownButton.InitButton( MapSpellDown );
		if( PositionButton != null )
			PositionButton.InitButton( OpenPosition );
		
		if( InfoBackButton != null )
			InfoBackButton.InitButton( InfoBack );
		if( InfoFightButton != null )
			InfoFightButton.InitButton( GoFight );
		if( InfoMoreShowButton != null )
			InfoMoreShowButton.InitButton( InfoShowMore );
		if( InfoMoreBackButton != null )
			InfoMoreBackButton.InitButton( InfoShowBack );
		
		if( FormulaUpButton != null )
			FormulaUpButton.InitButton( UpFormulaRoot );
	}//private void BindEvent..	
	
	public override void ShowUI( bool active )
	{
		// InitUI runs on every call, whether showing or hiding; when showing, the bottom DownUI is
		// hidden before CheckUI applies the state.
		InitUI(); //避免不正常連續請求
		if( active )
			UIManager.ShowUI( "DownUI", false );
		CheckUI( active );
	}//public void ShowUI..
	
	public override void Start()
	{
		SetObject();
		BindEvent();
	}//public void Start..
	
	public override void Update()
	{
		int i = 0;
		// Advances every map spell node once per frame.
		for( i=0; i<MapSpellNodeArr.Length; i++ )
			MapSpellNodeArr[i].Update();
	}//public void Update..	
}//public class NL2DWorldMapUI..
