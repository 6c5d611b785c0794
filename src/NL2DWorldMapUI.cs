/*
 * Rebuilds the world map panel from the player's saved data array and the map definition for the
 * current MapID. FreshData decides whether the saved run belongs to the shown map. It then fills
 * the progress, score, reward and spell-node displays, the node button strip with sigil and fade
 * state, and the current fight's info and stamina cost. Along the way it sets the OnMapSaveActive,
 * NowNodeID, FinalStepNum and TargetID fields. SetQueueSigil is a coroutine that shows one queued
 * sigil slot, with an animation chosen by its effect id. BattleEndBack starts the sigil
 * reorganising effect.
 */
using UnityEngine;
using System;
using System.Collections; 
using Array = UnityScript.Lang.Array;

public partial class NL2DWorldMapUI : NL2DBaseUI
{
	public override bool FreshData()
	{
		var tSaveArr = UIManager.PlayerNet.SaveArr as Array;

		var tSaveMapList = tSaveArr[0] as Array;
		var tMapStatList = tSaveArr[1] as Array;
		var tSaveArrTake = tSaveArr[5] as Array;
		var tMapScoreArr = tSaveArrTake[0] as Array;
		var tMapFateStepArr = tSaveArrTake[1] as Array;
		var tMapFateBossArr = tSaveArrTake[2] as Array;
		var tMapFateRankArr = tSaveArrTake[3] as Array;
		var tMapRewardArr = tSaveArrTake[4] as Array;
		var tMapSigilArr = tSaveArrTake[7] as Array;

		int tMapID = (int)tSaveMapList[1];
		int tNodeID = (int)tSaveMapList[2];
		int tMapActiveV1 = (int)tSaveMapList[3];
		int tMapActiveV2 = (int)tSaveMapList[4];

		// A save counts as active when either activation value is zero or more and both the saved
		// map and node ids are non-negative.
		bool tMapSaveActive = ((tMapActiveV1 >= 0) || (tMapActiveV2 >= 0)) && tMapID >= 0 && tNodeID >= 0;

		StoryMapSet ttMapManager = UIManager.PlayerPackData.MapInfoManager;

		int Result = 0;

		// The map shown is the MapID field, which can differ from the saved map id tMapID, so
		// saved progress is applied only when the two match.
		MapInfoData = UIManager.PlayerPackData.GetMapInfo(MapID);

		// All refreshing happens only when the Story action check passes for this map's type, and
		// only then does the method return true.
		if (UIManager.CheckAction("Story", MapInfoData.TypeID))
		{
			int tMapMaxStep = MapInfoData.StartMaxStep; //最大進度
			int tMapStep = 0; //進度
			int tMapFinalStep = 7; //最後的步數
			int tMapFinalLevel = 0; //最後的等級
			int tMapRewardType = 1; //獎勵種類
			int tMapRewardLevel = 0; //獎勵等級
			int tMapScore = 0; //步數分數
			int tMapScoreTake = 0; //取得分數 //S:30點 A:20點 B:10點 C:0點 (基本分數)
			int tMapScoreTimes = 0; //取得分數 //S:150% A:100% B:75% C:50% (分數倍率)
			int tMapScoreAdd = 0; //取得分數 //伺服器或道具
			int tMapScoreHit = 0; //取得分數 //伺服器或道具
			int tMapScoreLock = 0; //取得分數 //伺服器或道具
			NowNodeID = 0; //連勝次數
			Array tMapFateSigilArr = new Array();
			// Saved stats overwrite the defaults only for the map the save belongs to; any other
			// map starts from its definition's starting values in the else branch.
			if ((MapID == tMapID) && tMapSaveActive)
			{
				OnMapSaveActive = true;
				// The saved node id is the last one reached, so display starts at the following
				// node, e.g. saved node 2 gives NowNodeID 3.
				NowNodeID = tNodeID + 1;
				tMapStep = (int)tMapStatList[0]; //進度
				tMapScore = (int)tMapStatList[1]; //分數
				tMapScoreTake = (int)tMapStatList[3];
				tMapScoreTimes = (int)tMapStatList[10];
				tMapScoreAdd = (int)tMapStatList[11];
				tMapScoreHit = (int)tMapStatList[12];
				tMapFinalStep = (int)tMapStatList[14]; //命運第幾步
				FinalStepNum = tMapFinalStep;
				tMapFinalLevel = (int)tMapStatList[15]; //命運數值
				tMapRewardType = (int)tMapStatList[16]; //獎勵類型
				tMapRewardLevel = (int)tMapStatList[17]; //獎勵等級
				tMapScoreLock = (int)tMapStatList[18];
				tMapFateSigilArr = tMapScoreArr;

				// Clearing ShowFinalStep first keeps later refreshes from restarting effect 4
				// while the final step count stays at or below zero.
				if ((tMapFinalStep <= 0) && ShowFinalStep)
				{
					ShowFinalStep = false;
					StartCoroutine(ShowMapEffect(4));
				}
			}
			else
			{
				OnMapSaveActive = false;
				tMapFinalStep = MapInfoData.StartFinalStep;//當時的行動次數
				FinalStepNum = tMapFinalStep;
				tMapFinalLevel = MapInfoData.StartFinalLevel;
				tMapRewardType = MapInfoData.StartRewardType;
				tMapRewardLevel = MapInfoData.StartRewardLevel;
			}
			ResetButton.SetActive(OnMapSaveActive);

			if (!OnShowSigilEffect)
			{
				// Effect id -1 sets each slot's picture without animation; when no save is active
				// the array is empty, so every slot is hidden.
				for (int i = 0; i < NodeSigilListMaxNum; i++) StartCoroutine(SetQueueSigil(i, tMapFateSigilArr, -1));
			}

			int tOnMapActiveNodeSpellCount = 0;
			for (int i = 0; i < MapSpellMaxNodeNum; i++)
			{
				int tOnMapSpellType = -1;
				int tOnMapSpellLevel = 0;
				// The sigil array holds type and level pairs per spell node at i*2 and i*2+1, and
				// is read only when it has at least 10 entries; otherwise each node gets type -1
				// and level 0.
				if ((tMapSigilArr != null) && (tMapSigilArr.length >= 10))
				{
					tOnMapSpellType = (int)tMapSigilArr[i * 2];
					tOnMapSpellLevel = (int)tMapSigilArr[i * 2 + 1];
				}
				if ((tOnMapSpellLevel > 0) && (tOnMapSpellType > -1)) tOnMapActiveNodeSpellCount++;
				if (OnMapSaveActive)
				{
					// The change effect is flagged as a gain when the absolute saved level is at
					// least the node's current absolute level, e.g. 3 against 2 gives 1, which
					// counts as a gain.
					var tAddLv = Mathf.Abs(tOnMapSpellLevel) - Mathf.Abs(MapSpellNodeArr[i].Level);									
					if ((MapSpellNodeArr[i].Type != tOnMapSpellType) || (tOnMapSpellLevel != MapSpellNodeArr[i].Level))
					StartCoroutine(ShowMapSpellNodeEffect((tAddLv >= 0), i));
					MapSpellNodeArr[i].SetData(tOnMapSpellType, tOnMapSpellLevel);
				}
				else MapSpellNodeArr[i].SetData(-1, 0);
				MapSpellNodeArr[i].SetFocusNum(OnFocusMapSpell);
			}

			if (!OnMapSaveActive)
			{
				for (int i = 0; i < MapFateStatRotationNum; i++) if (MapFateStatRotation[i]) MapFateStatRotation[i].active = false;
				if (MapFateBossObject) MapFateBossObject.SetActive(false);
			}
			else
			{
				// The first tOnMapActiveNodeSpellCount rotation objects are shown, e.g. a count of
				// 2 turns on indices 0 and 1 only.
				for (int i = 0; i < MapFateStatRotationNum; i++) if (MapFateStatRotation[i]) MapFateStatRotation[i].active = (tOnMapActiveNodeSpellCount > i);
				int tBossBlock = (int)tMapFateStepArr[0];
				if (MapFateBossObject) MapFateBossObject.SetActive(tBossBlock > 0);
			}

			int tUserRank = (int)UIManager.PlayerNet.PersonDataArr[4];
			for (int i = 0; i < NodeFormulaMaxNum; i++)
			{
				MapFormula tItemFormula = null;
				if (i < MapInfoData.Formula.EleNum) tItemFormula = MapInfoData.Formula.EleList[i];
				int tRankFormulaNum = 0;
				if (MapID == tMapID)
				{
					if (tMapSaveActive && (tItemFormula != null))
					if ((tItemFormula.ID >= 0) && (tItemFormula.ID < tMapFateStepArr.length)) tRankFormulaNum = (int) tMapFateStepArr[tItemFormula.ID];
				}
				NodeFormulaList[i].SetData(UIManager, ttMapManager, tItemFormula, tRankFormulaNum, tUserRank);
			}

			UIManager.SetCompValue("", tMapStep + " / " + tMapMaxStep, true, MapStepLabel, "UILabel", true);
			UIManager.SetCompValue("", tMapFinalStep, true, MapFinalStepLabel, "UILabel", true);
			UIManager.SetCompValue("", "LV " + tMapFinalLevel, true, MapFinalLvLabel, "UILabel", true);
			UIManager.SetCompValue("", "LV " + tMapRewardLevel, true, MapRewardLvLabel, "UILabel", true);
			// Only the reward type object whose index equals the reward type is shown; a type
			// outside the range shows none.
			for (int i = 0; i < MapRewardTypeNum; i++) MapRewardTypeObject[i].SetActive(i == tMapRewardType);
			UIManager.SetCompValue("", tMapScore, true, MapScoreLabel, "UILabel", true);
			UIManager.SetCompValue("", MapInfoData.Describe, true, MapInfoLabel, "UILabel", true);
			UIManager.SetCompValue("", MapInfoData.Name, true, MapNameLabel, "UILabel", true);
			UIManager.SetCompValue("", InfoText.GetInfo().INFOTEXT_MAP_NAME_MAPLV + MapInfoData.Level, true, MapLevelLabel, "UILabel", true);

			NowMapStar = 0;
			//地圖獎勵資料
			var tMapRecordData = UIManager.PlayerPackData.GetRecordData(MapID);
			if (tMapRecordData != null) NowMapStar = (int)tMapRecordData[1];
			if (MapStar != null) MapStar.SetStarNum(NowMapStar);

			NodeContent tNodeContent = null;
			Texture2D tTexture2D = null;
			int tMaxID = MapInfoData.MaxID;
			int tStartID = MapInfoData.StartID;
			// TargetID is the last valid node index, and NowNodeID is reset to 0 if it falls
			// outside 0..TargetID.
			TargetID = tMaxID-1;

			if (!OnMapSaveActive) NowNodeID = tStartID;
			if ((NowNodeID > TargetID)||(NowNodeID < 0)) NowNodeID = 0;

			for (int j = 1; j <= NodeButtonNumMax; j++)
			{
				//*******************************************************************
				//地圖節點資訊
				//Button項目					
				//TextureLabel名子
				//TextureLabel訊息
				//Texture怪物頭像、形態、	
				//*******************************************************************
				if (j > tMaxID)
				{
					NodeStatList[j - 1].SetShow(false);
				}
				else
				{
					NodeStatList[j-1].SetShow(true);
					// Nodes before the current one are marked as passed, e.g. NowNodeID 2 marks
					// the first two status icons.
					if (j < NowNodeID + 1) NodeStatList[j - 1].SetStatNormal(true); //秀出已通過圖示
					else NodeStatList[j - 1].SetStatNormal(false);
				}
				
				// Buttons without a normal image are skipped, though their status icons above are
				// still updated.
				if (NodeButtonList[j - 1].GetButtonNormal() == null)
				{
					continue;
				}
				// Buttons show nodes starting at NowNodeID, e.g. NowNodeID 3 puts node 4 on the
				// first button.
				int i = j - 1 + NowNodeID;
				// Because && binds tighter than ||, running past the last node hides a button only
				// when circling is off. Exceeding tMaxID or NodeShowNum hides it in either mode.
				if ((j > tMaxID) || (j > NodeShowNum) || (i >= tMaxID) && !UseNodeCircle)
				{
					NodeButtonList[j - 1].SetShow(false);
				}
				else
				{
					NodeButtonList[j-1].SetStatClick(true);
					// With circling on, indices wrap around, e.g. tMaxID 5, NowNodeID 3 and j 3
					// give i 5, which wraps to node 0.
					if (UseNodeCircle && (i >= tMaxID)) i = i - tMaxID;
					tNodeContent = MapInfoData.NodeContentArr[i];
					var tTypeID = (int)tNodeContent.TypeID;
					if (!UseNodeCircle) {
						if (tTypeID < 0) tTypeID = 0;
						// Without circling, the last node is always treated as type 1, so it gets
						// the boss suffix and type 1 textures.
						if (i == tMaxID - 1) tTypeID = 1;
					} else {
						if (tTypeID < 0) tTypeID = 0;
					}
					var tShowNodeID = i + 1;
					if(tTypeID == 0) NodeButtonList[j - 1].SetLabel("(" + tShowNodeID + " / " + tMaxID + ")  " + tNodeContent.Name);
					else NodeButtonList[j - 1].SetLabel("(" + tShowNodeID + " / " + tMaxID + ")  " + tNodeContent.Name + InfoText.GetInfo().INFOTEXT_MAP_NAME_NODEBOSSADD);
					tTexture2D = UIManager.PlayerPackData.GetMapBossPicID(MapID,i,3,!UIManager.UseDynamicMapObj);
					

					Texture2D tQueueSigilPic = null;
					var tQueueID = -1;
					SigilData tQueueSigilData = null;
                    bool tQueueSigilIsType = false;
					if (tNodeContent.SigilID.Length >= 1)
					{
						tQueueID = (int)(tNodeContent.SigilID[0]);
                        // Sigil ids of 100 or more use the sigil's type picture instead of its own
                        // picture.
                        tQueueSigilIsType = (tQueueID >= 100);
						tQueueSigilData = ttMapManager.GetSigilData(tQueueID);
						if (tQueueSigilData != null) tQueueSigilPic = !tQueueSigilIsType?tQueueSigilData.Pic:tQueueSigilData.TypePic;
					}
					UIManager.SetCompValue(null, tQueueSigilPic, "Texture2D", NodeSigilAList[j - 1], "UITexture", true, true);
					// Clearing the picture before the second slot makes a node with one sigil
					// leave slot B empty instead of repeating slot A.
					tQueueSigilPic = null;
					if (tNodeContent.SigilID.Length >= 2)
					{
						tQueueID = (int)(tNodeContent.SigilID[1]);
                        tQueueSigilIsType = (tQueueID >= 100);
						tQueueSigilData = ttMapManager.GetSigilData(tQueueID);
						if (tQueueSigilData != null) tQueueSigilPic = !tQueueSigilIsType?tQueueSigilData.Pic:tQueueSigilData.TypePic;
					}
					UIManager.SetCompValue(null, tQueueSigilPic, "Texture2D", NodeSigilBList[j - 1], "UITexture", true, true);
                                   
					int tFadeState = 0;
					int tFadeEffect = -1;
					int tFailureType = tNodeContent.FailureType;
					if (tNodeContent.FadeType == 0) {
						// Fade type 0 reads fate step entry 0 and downgrades failure type 2 to 1
						// when that state is positive during an active save. Fade type 1 reads
						// entry 3, and any other fade type keeps state 0.
						tFadeState = (int)tMapFateStepArr[0];
						if (tFailureType == 2) if((tFadeState > 0)&&OnMapSaveActive) tFailureType = 1;
					} else if (tNodeContent.FadeType == 1) 	tFadeState = (int)tMapFateStepArr[3];
					if ((tFadeState > 0)&&OnMapSaveActive) tFadeEffect = tNodeContent.FadeType;
					
					NodeInfUI[j - 1].SetType(tNodeContent.FadeType, (tFadeState <= 0));
					NodeInfUI[j - 1].SetEffect(tFadeEffect);
					NodeInfUI[j - 1].SetFocus(tFailureType); //困難度
					if (UIManager.UseDynamicMapObj)
					{
						tTexture2D = UIManager.PlayerPackData.GetMapObjPicFromPicID(tTypeID); //怪物圖片(一般型態)
						NodeButtonList[j - 1].SetButtonNormal(tTexture2D);
						NodeButtonList[j - 1].SetButtonBack(tTexture2D);
						tTexture2D = UIManager.PlayerPackData.GetMapObjPicFromPicID(tTypeID + 1); //怪物圖片(一般型態)
						NodeButtonList[j - 1].SetButtonClick(tTexture2D);
					}
					else{
						// ObjTexList stores two textures per type: normal at type*2 and pressed at
						// type*2+1, e.g. type 1 uses 2 and 3.
						NodeButtonList[j - 1].SetButtonBack(ObjTexList[tTypeID * 2]); //怪物圖片(一般型態)
						if (!UseMapBarBack) NodeButtonList[j - 1].SetButtonNormal(ObjTexList[tTypeID*2]); //怪物圖片(一般型態)
						if (!UseMapBarBack) NodeButtonList[j - 1].SetButtonClick(ObjTexList[tTypeID*2+1]); //怪物圖片(一般型態)
					}
                                    
					NodeButtonList[j-1].SetShow(true);
					NodeButtonList[j-1].SetActive(true); 
					NodeButtonList[j-1].SetSelected(true);
					NodeButtonList[j-1].SetButtonCanPress(false);  //是否可以按
					
					// The head image is the dynamic pressed picture when dynamic map objects are
					// used, otherwise the boss picture fetched earlier.
					NodeButtonList[j-1].SetButtonHead(tTexture2D);
					
					int tTargetAreaID = MapInfoData.AreaID;
					// The area picture becomes the first button's normal image but the pressed
					// image of later buttons, and only when the area id indexes MapAreaPicArr.
					if (j == 1)
					{
						NodeButtonList[j-1].SetStatClick(false); //按鈕圖是否與按壓相同
											
						if (tTargetAreaID > -1)
						if (MapAreaPicArr.Length > tTargetAreaID) NodeButtonList[j - 1].SetButtonNormal(MapAreaPicArr[tTargetAreaID]);
					}
					else if (j > 1)
					{
						NodeButtonList[j-1].SetStatClick(true); //按鈕圖是否與按壓相同
						
						if (tTargetAreaID > -1)
						if (MapAreaPicArr.Length > tTargetAreaID) NodeButtonList[j - 1].SetButtonClick(MapAreaPicArr[tTargetAreaID]);
					}

				}
			}

			//戰鬥部分

			tNodeContent = MapInfoData.NodeContentArr[NowNodeID];
			int tBossPicID = tNodeContent.PicID;
			UIManager.SetCompValue("", tNodeContent.Describe, true, FightInfoLabel, "UILabel", true);
			UIManager.SetCompValue("", tNodeContent.Name, true, FightNameLabel, "UILabel", true);

			//背景圖片
			Texture2D tMapPic = UIManager.PlayerPackData.GetMapPic(MapID);
			// If the map has no background picture, OldBackTex is used.
			if (tMapPic == null) tMapPic = OldBackTex;
			
			UIManager.SetUIFromMapBossPicID(FightHeadPic, MapID, NowNodeID, 1, !UIManager.UseDynamicMapObj); //怪物圖片(一般型態)
			UIManager.SetCompValue(null, tMapPic, "Texture2D", MapBackTex, "UITexture", true);

			//耐力消耗
			int tNeedAction = 0;
			// Stamina cost is the node's action plus the map's action on the first node only, e.g.
			// node 3 and map 2 at node 0 give 5.
			if (tNodeContent.Action > 0) tNeedAction += tNodeContent.Action;
			if ((NowNodeID == 0) && (MapInfoData.Action > 0)) tNeedAction += MapInfoData.Action;
			string tActionString = "0";
			if (tNeedAction > 0) tActionString = "" + tNeedAction;

			UIManager.SetCompValue("", tActionString, true, MapActionLabel, "UILabel", true);
				
			
			StartCoroutine(SetEffectButton());


			//*******************************************************************
			//動作旋轉與旋轉後背景圖片隱藏
			SetRotation();
			//*******************************************************************
			InfoObject.SetActive(ShowInfo);
			Result = 1;
		}
		return (Result != 0);
	}
	public override IEnumerator SetQueueSigil(int id, Array tArr, int effectid) //佇列一個新的晶片
	{
		// Ids outside 0..NodeSigilListMaxNum-1 end the coroutine before touching any slot.
		if (id >= NodeSigilListMaxNum) yield break;
		if (id < 0) yield break;

		int type = -1;
		bool show = false;
		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;
		SigilData getSigilData = null;
		// The slot shows only when the array has an entry at id and the manager knows that sigil
		// type; otherwise it is hidden and the coroutine ends.
		if ((tArr != null) && (tArr.length > id) && (mapManager != null))
		{
			type = (int)tArr[id];
			getSigilData = mapManager.GetSigilData(type);
			if (getSigilData != null) show = true;
		}

		NodeSigilList[id].SetActive(show);
		if (!show) yield break;

		// Every effect starts switched off, with the front picture visible and the back hidden,
		// before the chosen animation runs.
		if (NodeSigilStartEffect[id]) NodeSigilStartEffect[id].SetActive(false);
		if (NodeSigilEndEffect[id]) NodeSigilEndEffect[id].SetActive(false);
		if (NodeSigilPreEffect[id]) NodeSigilPreEffect[id].SetActive(false);
		if (NodeSigilListFront[id]) NodeSigilListFront[id].gameObject.SetActive(true);
		if (NodeSigilListBack[id]) NodeSigilListBack[id].gameObject.SetActive(false);

		// Effect 0 plays the start effect for NodeSigilStartEffectTime when it exists and lasts
		// over 0.1 seconds; otherwise it just waits that long.
		if (effectid == 0)
		{
			UIManager.SetCompValue(null, getSigilData.Pic, "Texture2D", NodeSigilListFront[id], "UITexture", true);

			if ((NodeSigilStartEffect[id] != null) && (NodeSigilStartEffectTime > 0.1f))
			{
				NodeSigilStartEffect[id].SetActive(true);
				yield return new WaitForSeconds(NodeSigilStartEffectTime);
				NodeSigilStartEffect[id].SetActive(false);
			}
			else yield return new WaitForSeconds(NodeSigilStartEffectTime);
		}
		else if (effectid == 1)
		{
			UIManager.SetCompValue(null, getSigilData.Pic, "Texture2D", NodeSigilListFront[id], "UITexture", true);

			if ((NodeSigilPreEffect[id] != null) && (NodeSigilPreEffectTime > 0.1f))
			{
				NodeSigilPreEffect[id].SetActive(true);
				yield return new WaitForSeconds(NodeSigilPreEffectTime);
				NodeSigilPreEffect[id].SetActive(false);
			}
			else yield return new WaitForSeconds(NodeSigilPreEffectTime);

			if ((NodeSigilEndEffect[id] != null) && (NodeSigilEndEffectTime > 0.1f))
			{
				NodeSigilEndEffect[id].SetActive(true);
				yield return new WaitForSeconds(NodeSigilEndEffectTime);
				NodeSigilEndEffect[id].SetActive(false);
			}

			NodeSigilList[id].SetActive(false);
		}
		else if (effectid == 2)
		{
			if (NodeSigilListFront[id]) NodeSigilListFront[id].gameObject.SetActive(show);
			if ((NodeSigilStartEffect[id] != null) && (NodeSigilStartEffectTime > 0.1f)) NodeSigilStartEffect[id].SetActive(true);
			yield return new WaitForSeconds(NodeSigilStartEffectTime * 0.5f);

			if (getSigilData != null)
			{
				if (show) UIManager.SetCompValue(null, getSigilData.Pic, "Texture2D", NodeSigilListFront[id], "UITexture", true);
			}
			yield return new WaitForSeconds(NodeSigilStartEffectTime * 0.5f);
			if ((NodeSigilStartEffect[id] != null) && (NodeSigilStartEffectTime > 0.1f)) NodeSigilStartEffect[id].SetActive(false);
			NodeSigilList[id].SetActive(show);
		}
		else
		{
			// Any other id, such as the -1 FreshData passes, sets the picture and turns the start
			// and end effects off without waiting.
			UIManager.SetCompValue(null, getSigilData.Pic, "Texture2D", NodeSigilListFront[id], "UITexture", true);
			if ((NodeSigilStartEffect[id] != null)) NodeSigilStartEffect[id].SetActive(false);
			if ((NodeSigilEndEffect[id] != null)) NodeSigilEndEffect[id].SetActive(false);
		}
	}

	public override void BattleEndBack()
	{
		//晶片整理資訊
		StartCoroutine(ShowSigilEffect());
	}

}
