/*
 * Holds a serializable table of guide steps and title texts and hands it to a Guide instance.
 * SetData takes one of two paths. When usexml is false and Inited is still false, InitFlag builds
 * every step in code: it allocates the arrays, fills them through SetFlag, copies the entries with
 * StartLevel above -1 into SaveFlagDataArr, and then calls CreateDataDict. On every other call,
 * CreateDataDict rebuilds the private FlagDataArr from the serialized SaveFlagDataArr. Either way
 * the title count is recomputed and each kept entry's Setting.SetData runs before the limits and
 * array references are copied onto cinfo.
 */
using UnityEngine;
////////////////////////////////////////////////////////////////////

/// <summary>
/// # 指引内容，这里制作指引数据以后保存到本地 ##
/// </summary>
[System.Serializable]
public class GuideDataInfoInner
{
	/*
	 * 标记类型
	 * {step, CMD, Value}
	 * 
	 * 1、Switch
	 * {Step的Value，
	 *  0，切换UI，Value为UI参数，
	 *  1，指引权限切换，对应MOBADefEnumGuideType， 
	 *  3，UI_Task进入方式,//0=NULL,1=直接,3=全部,4=大章节，5=单按钮,10=屏幕点击,11=人物冒泡点击,12=检查点,13=UI显示,14=界面完成
	 *  4，UIDirector内部切页,
	 *  6，引导遮罩开关Black,
	 *  7，黑幕开启，
	 *  8，显示完成按钮//由1修改为8
	 *  9，显影UI的ContentRZ切换，Value为 0 1 2 3 4--0xBlack,0xRZ01,0xTips,0xRZ01RmvBlack,0xAll
	 * 15，覆盖卡牌信息//P=NULL,S=0xTop|0xTeam|0xBag,0xSoldier
	 * 17，指汗标移动
	 * 18，直接完成0x专家指引
	 * 19，指引截屏缓存
	 * 20，使用手势
	 * 21，发送新手结束
	 * 23，强化时判断指引
	 * 24，合成时判断指引
	 * 25，升级时判断指引
	 * 26，升级材料时判断指引
	 * 30，点击触摸屏时结束指引
	 * 32，判断对象
	 * 33，判断对象计数
	 * 34，允许非自动点击按钮
	 * 35，触发器
	 * 36，进出战斗
	 * 37，到主页面开始战斗
	 * 38,技能卡转指引
	 * 39,卡牌转指引
	 */
	
#region Ser

	public int MaxFlagNum = 1000;//最大指引数量P=1000
	/// <summary>
	/// Length of FlagDataArr, so every ID stored in SaveFlagDataArr must lie in
	/// 0..MaxGuideFlagNum-1; CreateDataDict indexes FlagDataArr by ID, and an ID of 500 or more
	/// throws IndexOutOfRangeException. InitFlag also loops up to this value, so it sets how many
	/// step slots exist.
	/// </summary>
	public int MaxGuideFlagNum = 500;
	/// <summary>
	/// Passed through unchanged to cinfo.UIFlagStartNum in SetData.
	/// </summary>
	public int UIFlagStartNum = 500;
	
	/// <summary>
	/// Passed through unchanged to cinfo.SetFlagStartNum in SetData.
	/// </summary>
	public int SetFlagStartNum = 700;

	/// <summary>
	/// Lookup table where slot i holds the step whose ID is i. It is private and carries no
	/// serialization attribute, so Unity does not save it with the object. After loading it stays
	/// null until SetData rebuilds it through CreateDataDict(true) from SaveFlagDataArr.
	/// </summary>
	private FlagData[] FlagDataArr;
	/// <summary>
	/// Compact serialized list of the kept steps, in ascending index order as InitFlag collected
	/// them. CreateDataDict places these same objects back into FlagDataArr, so the two arrays
	/// share entries rather than holding copies.
	/// </summary>
	public FlagData[] SaveFlagDataArr;
	
	/// <summary>
	/// Also the upper bound of the title-count loop in CreateDataDict, which reads TitleDataArr[i]
	/// for each i below it, so TitleDataArr needs at least this many entries.
	/// </summary>
	public int MaxTitleDataNum = 30;//最大CMD=2的CMDValue参数 专家提示
	/// <summary>
	/// Public and serialized, so unlike FlagDataArr it keeps its contents across saves; InitFlag
	/// replaces it with MaxTitleDataNum fresh entries whose ID equals their index, and SetFlag
	/// fills indices 0 to 8.
	/// </summary>
	public TitleData[] TitleDataArr;
	/// <summary>
	/// Recomputed by CreateDataDict as the length of the leading run of titles with a non-negative
	/// Type, not as the total number of such titles.
	/// </summary>
	public int OnUseTitleDataNum = 0;//当前在用的TitleDataNum
	/// <summary>
	/// Serialized flag that steers SetData: once true, later calls skip InitFlag and rebuild from
	/// SaveFlagDataArr instead, so the data written in SetFlag is applied only while it is false.
	/// </summary>
	public bool Inited;
	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="usexml">是否使用XML的数据</param>
	/// <param name="cinfo">Cinfo.</param>
	public virtual void SetData (bool usexml, Guide cinfo)
	{
		// Taken when the caller asks for the stored data or the table was already built once; it
		// keeps SaveFlagDataArr and TitleDataArr as they are and only rebuilds the lookup.
		// Example: a second SetData(false, g) call finds Inited true and so comes here rather than
		// re-running SetFlag.
		if(usexml || Inited)
		{	//XML需要再次处理
			// Passing true makes CreateDataDict allocate a fresh FlagDataArr of MaxGuideFlagNum
			// empty entries first; this is needed because the private array is not restored by
			// serialization and may be null at this point.
			CreateDataDict(true);
		}
		else
		{
			// Builds everything from the hard-coded data in SetFlag, fills both SaveFlagDataArr
			// and FlagDataArr, and calls CreateDataDict(false) itself before returning.
			InitFlag();
			// Set only after InitFlag returns, so an exception inside it leaves the flag false and
			// the next call tries the code-built path again.
			Inited = true;
		}
		// Called before any field of cinfo is overwritten below, so it acts on whatever title data
		// cinfo held from an earlier call.
		cinfo.ReleaseTitleData();
		// Filled lazily: GameObject.Find returns null when no active object named data exists, and
		// GetComponent on that null throws, so the scene must contain that object with a PackData
		// component the first time this runs.
		if(cinfo.PlayerPackData == null)cinfo.PlayerPackData = GameObject.Find("data").GetComponent<PackData>();
		// Same lookup for the PackNet component; the two checks are separate, so a cinfo that
		// already has one reference only triggers the search for the other.
		if(cinfo.PlayerPackNet == null)cinfo.PlayerPackNet = GameObject.Find("data").GetComponent<PackNet>();		
		
		// These limits are ints copied by value, so later changes to the fields here do not reach
		// cinfo until SetData runs again.
		cinfo.MaxFlagNum = MaxFlagNum;
		cinfo.MaxGuideFlagNum = MaxGuideFlagNum;
		cinfo.UIFlagStartNum = UIFlagStartNum;
		cinfo.SetFlagStartNum = SetFlagStartNum;
		// Arrays are reference types, so cinfo receives the same FlagDataArr object and not a
		// copy, and steps changed through cinfo are visible here. A later direct
		// CreateDataDict(true) call swaps in a new array that cinfo does not see until SetData
		// runs again.
		cinfo.FlagDataArr = FlagDataArr;
		
		// Title settings are handed over the same way: the size and the count by value,
		// TitleDataArr as a shared reference. OnUseTitleDataNum was recomputed by CreateDataDict
		// earlier in this call, so it matches the array passed along with it.
		cinfo.MaxTitleDataNum = MaxTitleDataNum;
		cinfo.TitleDataArr = TitleDataArr;
		cinfo.OnUseTitleDataNum = OnUseTitleDataNum;				
	}
	/// <summary>
	/// Creates the data dict.
	/// </summary>
	public virtual void CreateDataDict(bool rebuild)
	{
		// Scratch value reused by both loops below: it holds a title Type first and a step ID
		// later.
		int nCount = 0;
		// Reset before counting so repeated calls do not add onto the previous total.
		OnUseTitleDataNum = 0;
		// Counts titles from index 0 up to the first one with a negative Type and stops there, so
		// titles after a gap are not counted. Example: Types 0,0,0,0,1,0,0,0,0 at indices 0..8
		// followed by a negative Type at 9 give a count of 9, while a negative Type at index 3
		// gives 3 whatever follows. With no negative Type the count reaches MaxTitleDataNum.
		for(int i = 0; i < MaxTitleDataNum; i++)
		{
			nCount = TitleDataArr[i].Type;
			if(nCount >= 0)OnUseTitleDataNum++; else break;
		}
		
		// With rebuild false the existing FlagDataArr is kept, so the caller must already have
		// allocated it, as InitFlag does. With true every slot gets a new empty FlagData, so IDs
		// absent from SaveFlagDataArr end up as blank entries rather than null.
		if(rebuild)
		{
			FlagDataArr = new FlagData[MaxGuideFlagNum];
			for(int i = 0; i < MaxGuideFlagNum; i++)
				FlagDataArr[i] = new FlagData();
		}
		// SaveFlagDataArr must be non-null here because its Length drives the loop; an empty array
		// leaves FlagDataArr exactly as it was before this loop.
		int nLen = SaveFlagDataArr.Length;
		for(int i = 0; i < nLen; i++)
		{
			// Each saved step goes back to the slot named by its own ID, not by its position in
			// the list. Example: entries with IDs 0, 1 and 5 land in slots 0, 1 and 5, and slots 2
			// to 4 keep their blank entries. If two entries share an ID, the later one wins.
			nCount = SaveFlagDataArr[i].ID;
			FlagDataArr[nCount] = SaveFlagDataArr[i];
			// Runs once per saved entry after it is placed, including on the code-built path where
			// the object already sat in that slot; the blank entries created above do not get this
			// call.
			FlagDataArr[nCount].Setting.SetData();
		}
	}
//# 设置指引内容  以下进行数据初始化
	/// <summary>
	/// Inits the flag.
	/// </summary>
	private void InitFlag()
	{
		// Allocates the step table; every slot must hold an object before SetFlag runs, because
		// SetFlag writes through FlagDataArr[i] and would throw on a null slot.
		FlagDataArr = new FlagData[MaxGuideFlagNum];
		//记录当前级指引数据
		int i = 0;
		for(i = 0; i < MaxGuideFlagNum; i++)
		{
			FlagDataArr[i] = new FlagData();
			// ID and Setting.ID both equal the slot index, which lets CreateDataDict later restore
			// each saved step to the same slot from its ID alone.
			FlagDataArr[i].ID = i;
			FlagDataArr[i].Setting.ID = i;
		}
		//初始化标题
		TitleDataArr = new TitleData[MaxTitleDataNum];
		// Titles are allocated for the same reason: SetFlag assigns Type, Info and Options on
		// indices 0 to 8 and needs those objects to exist. The ID set here matches the index.
		for(i = 0; i < MaxTitleDataNum; i++)
		{
			TitleDataArr[i] = new TitleData();
			TitleDataArr[i].ID = i;
		}
		//设置数据
		SetFlag();
		
		//先筛选出可以用的指引数据
		int FlagWriteCnt = 0;
		// Runs after SetFlag so it sees the StartLevel values set there. Two passes are needed
		// because the array must be sized before it is filled: this pass counts and the next one
		// copies. SetFlag gives indices 0 to 29 a StartLevel of 1 or more, so at least those 30
		// entries are kept.
		for(i = 0; i < MaxGuideFlagNum; i++)
		{
			if(FlagDataArr[i].Setting.StartLevel > -1)FlagWriteCnt++;
		}
		// Sized exactly to the count, so SaveFlagDataArr.Length equals the number of kept steps
		// and CreateDataDict can loop over it without meeting null slots.
		SaveFlagDataArr = new FlagData[FlagWriteCnt];
		// Next free position in SaveFlagDataArr; entries are copied in ascending index order, so
		// the saved list stays sorted by ID.
		int SaveCutNum = 0;
		for(i = 0; i < MaxGuideFlagNum; i++)
		{
			if(FlagDataArr[i].Setting.StartLevel > -1)
			{
				// Stores a reference, not a copy, so the saved list and the lookup share the same
				// FlagData objects.
				SaveFlagDataArr[SaveCutNum] = FlagDataArr[i];
				SaveCutNum++;				
			}
		}
		//设置可以用的指引
		CreateDataDict(false);		
	}
	/// <summary>
	/// Sets the flag.
	/// </summary>
	private void SetFlag()
	{
		//定义标题//NUll的按最大数量来分配，所以呢，手动做吧
		TitleDataArr[0].Type = 0;
		// Type and Info are set on each of indices 0 to 8 in turn, with no index skipped; only
		// index 4 also fills Options.
		TitleDataArr[0].Info = "\n“沉睡的英雄，大地的期盼，快苏醒吧………”";
		TitleDataArr[1].Type = 0;
		TitleDataArr[1].Info = "\n哎……居然真的醒了？\n\n（小声）刚想说，再不醒就随便扔下去好啦~";
		TitleDataArr[2].Type = 0;
		TitleDataArr[2].Info = "\n咳咳，忘记说明了，我是天神女娲，也是这次“英灵招引”的主办人~";
		TitleDataArr[3].Type = 0;
		TitleDataArr[3].Info = "\n诶？别在意细节啦，你似乎，应该是……还没有死，只是因为出色的潜能，有幸成了被选择的英灵唷。\n\n是不是很高兴呢~";
		// The only entry with Type 1 and the only one that writes Options. Its four strings go to
		// Options[0..3], so Options must hold at least four slots or these assignments throw.
		TitleDataArr[4].Type = 1;
		TitleDataArr[4].Info = "\n来，看看你的降世选择吧~";
		TitleDataArr[4].Options[0] = "Normal(普通)模式——加澳韩日";
		TitleDataArr[4].Options[1] = "Hard(困难)模式——天朝";
		TitleDataArr[4].Options[2] = "Hell(地狱)模式——苏丹，刚果等等";
		TitleDataArr[4].Options[3] = "Professional(专家)模式——伊拉克";
		TitleDataArr[5].Type = 0;
		TitleDataArr[5].Info = "\n哎呀，居然这么有挑战欲望，不愧是被选择的英灵呢！\n\n既然这样，我们就从简单轻松愉快的天朝开始吧~";
		TitleDataArr[6].Type = 0;
		TitleDataArr[6].Info = "嘻嘻，不要傲娇啦，您对天朝明明充满了爱意，咱们这就开始吧~\n\n根据刚刚选项的指引来看，您选择的生存难度为hard，地点是目前正受到严重污染的天朝。\n\n英灵大人现在的任务就是——净化她^_^";
		TitleDataArr[7].Type = 0;
		TitleDataArr[7].Info = "\n另外是我个人的爱心提示：\n\n\t亲，hard有风险，入世需谨慎，一定要努力勇敢的活下去哦~~~~~";
		TitleDataArr[8].Type = 0;
		// Index 8 is the last title set; indices 9 to MaxTitleDataNum-1 keep whatever a new
		// TitleData holds, and that decides where the count in CreateDataDict stops.
		TitleDataArr[8].Info = "\n“就这样，天轮转动，日星闪耀。\n\n一颗闪烁的流星落入了正处于Hard模式的天朝……”";
		
		// Step 0 sets only a name and a level window of 1 to 100, with no CMD, StartID or slot
		// data; its StartLevel of 1 is enough for InitFlag to keep it in SaveFlagDataArr.
		FlagDataArr[0].Setting.Name = "开场动画";
		FlagDataArr[0].Setting.StartLevel = 1;
		FlagDataArr[0].Setting.EndLevel = 100;
		
		// Step 1 sets no StartID of its own; step 2 points back to it with StartID 1. It fills
		// slots 0 to 7, so UIBindIDArr, PosArr, UseHeadArr, HeadPosArr, InfoArr and InfoPosArr
		// must each have at least 8 elements.
		FlagDataArr[1].Setting.Name = "执行副本01";
		FlagDataArr[1].Setting.StartLevel = 1;
		FlagDataArr[1].Setting.EndLevel = 1;
		// CMD 0 comes with a TargetUI value here and in steps 2, 3, 4, 6, 7, 15, 16 and 24 to 29;
		// the steps using CMD 6, 35, 9 or 3 set no TargetUI.
		FlagDataArr[1].Setting.CMD = 0;
		FlagDataArr[1].Setting.TargetUI = 403;
		// Each slot is written as a group of six fields under the same index: bound UI ID,
		// position, head flag, head position, text and text position.
		FlagDataArr[1].Setting.UIBindIDArr[0] = 5;
		FlagDataArr[1].Setting.PosArr[0] = new Vector2(-138f, -445f);
		FlagDataArr[1].Setting.UseHeadArr[0] = true;
		FlagDataArr[1].Setting.HeadPosArr[0] = new Vector2(208f, -320f);
		FlagDataArr[1].Setting.InfoArr[0] = "欢迎进入困难模式的天朝仙境，我会向您提供最新的天朝生存法则,点击“副本”进入天朝仙境吧";
		FlagDataArr[1].Setting.InfoPosArr[0] = new Vector2(0, -320f);
		//目标跟随副本01UI
		FlagDataArr[1].Setting.UIBindIDArr[1] = 4;
		FlagDataArr[1].Setting.PosArr[1] = new Vector2(-138f, -445f);
		FlagDataArr[1].Setting.UseHeadArr[1] = true;
		FlagDataArr[1].Setting.HeadPosArr[1] = new Vector2(208f, -320f);
		FlagDataArr[1].Setting.InfoArr[1] = "欢迎进入困难模式的天朝仙境，我会向您提供最新的天朝生存法则,点击“副本”进入天朝仙境吧";
		FlagDataArr[1].Setting.InfoPosArr[1] = new Vector2(0, -320f);
		//目标跟随副本01--第一关UI
		FlagDataArr[1].Setting.UIBindIDArr[2] = 0;
		FlagDataArr[1].Setting.PosArr[2] = new Vector2(-138f, -445f);
		FlagDataArr[1].Setting.UseHeadArr[2] = true;
		FlagDataArr[1].Setting.HeadPosArr[2] = new Vector2(208f, -320f);
		FlagDataArr[1].Setting.InfoArr[2] = "欢迎进入困难模式的天朝仙境，我会向您提供最新的天朝生存法则,点击“副本”进入天朝仙境吧";
		FlagDataArr[1].Setting.InfoPosArr[2] = new Vector2(0, -320f);
		//副本03，点击01副本进入--岛屿UI
		FlagDataArr[1].Setting.UIBindIDArr[3] = 1;
		FlagDataArr[1].Setting.PosArr[3] = new Vector2(-170f, 54f);
		FlagDataArr[1].Setting.UseHeadArr[3] = true;
		FlagDataArr[1].Setting.HeadPosArr[3] = new Vector2(208f, -81f);
		FlagDataArr[1].Setting.InfoArr[3] = "根据我们的线索，帝都似乎出现了妖魔的踪迹，就从帝都开始吧~请点击地球上的北京^_^";
		FlagDataArr[1].Setting.InfoPosArr[3] = new Vector2(0, -81f);
		//副本04，点击02副本进入UI
		FlagDataArr[1].Setting.UIBindIDArr[4] = 2;
		FlagDataArr[1].Setting.PosArr[4] = new Vector2(170, 70);
		FlagDataArr[1].Setting.UseHeadArr[4] = true;
		FlagDataArr[1].Setting.HeadPosArr[4] = new Vector2(208, -160f);
		FlagDataArr[1].Setting.InfoArr[4] = "呀，北京的路况似乎一如既往地富有挑战性呢,就请点击第一个按钮，开始英灵大人的征途吧！";
		FlagDataArr[1].Setting.InfoPosArr[4] = new Vector2(0, -180f);
		//任务面板，自动任务UI
		FlagDataArr[1].Setting.UIBindIDArr[5] = 3;
		// Slots 5 to 7 are the first in this step to set UIBindStatArr: they share UIBindID 3 and
		// take stats 2, 0 and 4, while slots 0 to 4 leave the stat untouched.
		FlagDataArr[1].Setting.UIBindStatArr[5] = 2;
		FlagDataArr[1].Setting.PosArr[5] = new Vector2(233f, 319.5f);
		FlagDataArr[1].Setting.UseHeadArr[5] = true;
		FlagDataArr[1].Setting.HeadPosArr[5] = new Vector2(208f, -425f);
		FlagDataArr[1].Setting.InfoArr[5] = "嘻嘻，这点小困难，对于英灵大人来说，应该还是很容易解决的吧？点击右上角关闭悬赏，开始吧~";
		FlagDataArr[1].Setting.InfoPosArr[5] = new Vector2(0, -425f);
		//任务面板，地图UI
		FlagDataArr[1].Setting.UIBindIDArr[6] = 3;
		FlagDataArr[1].Setting.UIBindStatArr[6] = 0;
		FlagDataArr[1].Setting.PosArr[6] = new Vector2(125f, -45f);
		FlagDataArr[1].Setting.UseHeadArr[6] = true;
		FlagDataArr[1].Setting.HeadPosArr[6] = new Vector2(208f, -400f);
		FlagDataArr[1].Setting.InfoArr[6] = "有没有发现镜子，这里是快速旅途的奥妙，要常来哦，点击“劫”看看吧~";
		FlagDataArr[1].Setting.InfoPosArr[6] = new Vector2(0, -400f);
		//任务面板，劫UI
		FlagDataArr[1].Setting.UIBindIDArr[7] = 3;
		FlagDataArr[1].Setting.UIBindStatArr[7] = 4;
		FlagDataArr[1].Setting.PosArr[7] = new Vector2(229f, 237f);
		FlagDataArr[1].Setting.UseHeadArr[7] = true;
		FlagDataArr[1].Setting.HeadPosArr[7] = new Vector2(208f, -493f);
		FlagDataArr[1].Setting.InfoArr[7] = "这里是快速旅途的奥妙，要常来哦，点击关闭，开启旅途吧";
		FlagDataArr[1].Setting.InfoPosArr[7] = new Vector2(0, -425f);			
		//关闭劫
		FlagDataArr[2].Setting.Name = "关闭劫说明";
		FlagDataArr[2].Setting.StartLevel = 1;
		FlagDataArr[2].Setting.EndLevel = 1;
		FlagDataArr[2].Setting.StartID = 1;
		FlagDataArr[2].Setting.CMD = 0;
		FlagDataArr[2].Setting.TargetUI = 3;
		// OnClick is set to true only in steps 2, 4, 7 and 16. Each of them uses CMD 0, TargetUI 3
		// and a single slot bound to UI 3 whose stat repeats the stat of the last slot of the step
		// before it: 4, 8, 10 and 9.
		FlagDataArr[2].Setting.OnClick = true;
		FlagDataArr[2].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[2].Setting.UIBindStatArr[0] = 4;
		FlagDataArr[2].Setting.PosArr[0] = new Vector2(229f, 237f);
		FlagDataArr[2].Setting.UseHeadArr[0] = true;
		FlagDataArr[2].Setting.HeadPosArr[0] = new Vector2(190f, -400f);
		FlagDataArr[2].Setting.InfoArr[0] = "这里是快速旅途的奥妙，要常来哦，点击关闭，开启旅途吧";
		FlagDataArr[2].Setting.InfoPosArr[0] = new Vector2(0f, -400f);			
		
		//黑幕介绍
		FlagDataArr[3].Setting.Name = "黑幕介绍";
		FlagDataArr[3].Setting.StartLevel = 1;
		FlagDataArr[3].Setting.EndLevel = 1;
		FlagDataArr[3].Setting.StartID = 2;
		FlagDataArr[3].Setting.CMD = 0;
		FlagDataArr[3].Setting.TargetUI = 803;
		FlagDataArr[3].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[3].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[3].Setting.PosArr[0] = new Vector2(-153f, 380);
		FlagDataArr[3].Setting.UseHeadArr[0] = true;
		FlagDataArr[3].Setting.HeadPosArr[0] = new Vector2(190f, -400f);
		FlagDataArr[3].Setting.InfoArr[0] = "旅途前，注意左上角的黑幕，战斗失败可是会遇到黑幕的哦，反正这不是好东西啦，点开瞧瞧~";
		FlagDataArr[3].Setting.InfoPosArr[0] = new Vector2(0f, -400f);
		FlagDataArr[3].Setting.UIBindIDArr[1] = 3;
		FlagDataArr[3].Setting.UIBindStatArr[1] = 8;
		FlagDataArr[3].Setting.PosArr[1] = new Vector2(-153f, 380);
		FlagDataArr[3].Setting.UseHeadArr[1] = true;
		FlagDataArr[3].Setting.HeadPosArr[1] = new Vector2(190f, -400f);
		FlagDataArr[3].Setting.InfoArr[1] = "旅途前，注意左上角的黑幕，战斗失败可是会遇到黑幕的哦，反正这不是好东西啦，点开瞧瞧~";
		FlagDataArr[3].Setting.InfoPosArr[1] = new Vector2(0f, -400f);
		//关闭黑幕介绍
		FlagDataArr[4].Setting.Name = "关闭黑幕介绍说明";
		FlagDataArr[4].Setting.StartLevel = 1;
		FlagDataArr[4].Setting.EndLevel = 1;
		FlagDataArr[4].Setting.StartID = 3;
		FlagDataArr[4].Setting.CMD = 0;
		FlagDataArr[4].Setting.TargetUI = 3;
		FlagDataArr[4].Setting.OnClick = true;
		FlagDataArr[4].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[4].Setting.UIBindStatArr[0] = 8;
		FlagDataArr[4].Setting.PosArr[0] = new Vector2(228f, 287f);
		FlagDataArr[4].Setting.UseHeadArr[0] = true;
		FlagDataArr[4].Setting.HeadPosArr[0] = new Vector2(190f, -400f);
		FlagDataArr[4].Setting.InfoArr[0] = "好了点击关闭，开始吧~";
		FlagDataArr[4].Setting.InfoPosArr[0] = new Vector2(0f, -400f);
		//点击地图上的怪物，进入战斗
		FlagDataArr[5].Setting.Name = "继续战斗";
		FlagDataArr[5].Setting.StartLevel = 1;
		FlagDataArr[5].Setting.EndLevel = 1;
		FlagDataArr[5].Setting.StartID = 4;
		FlagDataArr[5].Setting.CMD = 6;
		FlagDataArr[5].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[5].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[5].Setting.PosArr[0] = new Vector2(48, 175);
		FlagDataArr[5].Setting.UseHeadArr[0] = true;
		FlagDataArr[5].Setting.HeadPosArr[0] = new Vector2(190, -425);
		FlagDataArr[5].Setting.InfoArr[0] = "点击第一个副本，请英灵大人自由地开始愉快的旅途吧~";
		FlagDataArr[5].Setting.InfoPosArr[0] = new Vector2(0, -425);
		FlagDataArr[5].Setting.UIBindIDArr[1] = 3;
		FlagDataArr[5].Setting.UIBindStatArr[1] = 1;
		FlagDataArr[5].Setting.PosArr[1] = new Vector2(182, -269);
		FlagDataArr[5].Setting.UseHeadArr[1] = true;
		FlagDataArr[5].Setting.HeadPosArr[1] = new Vector2(190, -493);
		FlagDataArr[5].Setting.InfoArr[1] = "呃，只是小偷而已（小声）何况您也没什么可以被偷的……我是说，战斗胜利，可以获得路费奖励！";
		FlagDataArr[5].Setting.InfoPosArr[1] = new Vector2(0, -425);
		
		//点显影按钮：积分
		FlagDataArr[6].Setting.Name = "积分介绍";
		FlagDataArr[6].Setting.StartLevel = 1;
		FlagDataArr[6].Setting.EndLevel = 1;
		FlagDataArr[6].Setting.StartID = 5;
		FlagDataArr[6].Setting.CMD = 0;
		FlagDataArr[6].Setting.TargetUI = 1003;
		FlagDataArr[6].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[6].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[6].Setting.PosArr[0] = new Vector2(15f, 322);
		FlagDataArr[6].Setting.UseHeadArr[0] = true;
		FlagDataArr[6].Setting.HeadPosArr[0] = new Vector2(190f, -400f);
		FlagDataArr[6].Setting.InfoArr[0] = "有没有发现积分变了，这个跟你的战斗有关哦，点下看看怎么回事呗~";
		FlagDataArr[6].Setting.InfoPosArr[0] = new Vector2(0f, -400f);
		FlagDataArr[6].Setting.UIBindIDArr[1] = 3;
		FlagDataArr[6].Setting.UIBindStatArr[1] = 10;
		FlagDataArr[6].Setting.PosArr[1] = new Vector2(-153f, 380);
		FlagDataArr[6].Setting.UseHeadArr[1] = true;
		FlagDataArr[6].Setting.HeadPosArr[1] = new Vector2(190f, -400f);
		FlagDataArr[6].Setting.InfoArr[1] = "点开积分~";
		FlagDataArr[6].Setting.InfoPosArr[1] = new Vector2(0f, -400f);
		//点显影按钮积分介绍完毕
		FlagDataArr[7].Setting.Name = "关闭积分介绍说明";
		FlagDataArr[7].Setting.StartLevel = 1;
		FlagDataArr[7].Setting.EndLevel = 1;
		FlagDataArr[7].Setting.StartID = 6;
		FlagDataArr[7].Setting.CMD = 0;
		FlagDataArr[7].Setting.TargetUI = 3;
		FlagDataArr[7].Setting.OnClick = true;
		FlagDataArr[7].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[7].Setting.UIBindStatArr[0] = 10;
		FlagDataArr[7].Setting.PosArr[0] = new Vector2(228f, 287f);
		FlagDataArr[7].Setting.UseHeadArr[0] = true;
		FlagDataArr[7].Setting.HeadPosArr[0] = new Vector2(190f, -400f);
		FlagDataArr[7].Setting.InfoArr[0] = "了解很多了吧，那我们继续旅途吧~";
		FlagDataArr[7].Setting.InfoPosArr[0] = new Vector2(0f, -400f);
		
		//战斗开始，教大家装符印
		FlagDataArr[8].Setting.Name = "装符印";
		FlagDataArr[8].Setting.StartLevel = 1;
		FlagDataArr[8].Setting.EndLevel = 1;
		FlagDataArr[8].Setting.StartID = 7;
		FlagDataArr[8].Setting.CMD = 35;
		FlagDataArr[8].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[8].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[8].Setting.PosArr[0] = new Vector2(-205f, 212f);
		FlagDataArr[8].Setting.UseHeadArr[0] = true;
		FlagDataArr[8].Setting.HeadPosArr[0] = new Vector2(190f, -400f);
		FlagDataArr[8].Setting.InfoArr[0] = "好像获得了什么东西，是“符印”，点击它可以装载或消除“敌人”的符印，装载满3个就能开启BOSS了哦~";
		FlagDataArr[8].Setting.InfoPosArr[0] = new Vector2(0f, -400f);
		//装符印-装满3个
		FlagDataArr[9].Setting.Name = "继续战斗";
		FlagDataArr[9].Setting.StartLevel = 1;
		FlagDataArr[9].Setting.EndLevel = 1;
		FlagDataArr[9].Setting.StartID = 8;
		FlagDataArr[9].Setting.CMD = 6;
		FlagDataArr[9].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[9].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[9].Setting.PosArr[0] = new Vector2(48, 175);
		FlagDataArr[9].Setting.UseHeadArr[0] = true;
		FlagDataArr[9].Setting.HeadPosArr[0] = new Vector2(190, -400);
		FlagDataArr[9].Setting.InfoArr[0] = "走走走,继续战斗，看看战斗有什么变化哦。";
		FlagDataArr[9].Setting.InfoPosArr[0] = new Vector2(0, -400);
		//转一下
		FlagDataArr[10].Setting.Name = "转一下";
		FlagDataArr[10].Setting.StartLevel = 1;
		FlagDataArr[10].Setting.EndLevel = 1;
		FlagDataArr[10].Setting.StartID = 9;
		FlagDataArr[10].Setting.CMD = 35;
		FlagDataArr[10].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[10].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[10].Setting.PosArr[0] = new Vector2(-48, -74);
		FlagDataArr[10].Setting.UseHeadArr[0] = true;
		FlagDataArr[10].Setting.HeadPosArr[0] = new Vector2(190, -400);
		FlagDataArr[10].Setting.InfoArr[0] = "让我们转一下，这样才能装载更多的符印，符印多多，战斗就更容易哦。";
		FlagDataArr[10].Setting.InfoPosArr[0] = new Vector2(0, -400);		
		FlagDataArr[10].Setting.UIBindIDArr[1] = 3;
		FlagDataArr[10].Setting.UIBindStatArr[1] = 7;
		FlagDataArr[10].Setting.PosArr[1] = new Vector2(-205f, 212f);
		FlagDataArr[10].Setting.UseHeadArr[1] = true;
		FlagDataArr[10].Setting.HeadPosArr[1] = new Vector2(190, -400);
		FlagDataArr[10].Setting.InfoArr[1] = "可恶！！居然是敌人的符印，＂点击＂消除它！";
		FlagDataArr[10].Setting.InfoPosArr[1] = new Vector2(0, -400);	
		//继续战斗
		FlagDataArr[11].Setting.Name = "继续战斗";
		FlagDataArr[11].Setting.StartLevel = 1;
		FlagDataArr[11].Setting.EndLevel = 1;
		FlagDataArr[11].Setting.StartID = 10;
		FlagDataArr[11].Setting.CMD = 6;
		FlagDataArr[11].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[11].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[11].Setting.PosArr[0] = new Vector2(48, 175);
		FlagDataArr[11].Setting.UseHeadArr[0] = true;
		FlagDataArr[11].Setting.HeadPosArr[0] = new Vector2(190, -400);
		FlagDataArr[11].Setting.InfoArr[0] = "继续战斗，获得更多符印";
		FlagDataArr[11].Setting.InfoPosArr[0] = new Vector2(0, -400);	
		//执行副本04
		FlagDataArr[12].Setting.Name = "执行副本04";
		FlagDataArr[12].Setting.StartLevel = 1;
		FlagDataArr[12].Setting.EndLevel = 1;
		FlagDataArr[12].Setting.StartID = 11;
		FlagDataArr[12].Setting.CMD = 35;
		FlagDataArr[12].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[12].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[12].Setting.PosArr[0] = new Vector2(-48, -74);
		FlagDataArr[12].Setting.UseHeadArr[0] = true;
		FlagDataArr[12].Setting.HeadPosArr[0] = new Vector2(190, -400);
		FlagDataArr[12].Setting.InfoArr[0] = "还有其他空位，再来转一下。\n小贴士：符印装的越多优势越大哦。";
		FlagDataArr[12].Setting.InfoPosArr[0] = new Vector2(0, -400);		
		FlagDataArr[12].Setting.UIBindIDArr[1] = 3;
		FlagDataArr[12].Setting.UIBindStatArr[1] = 7;
		FlagDataArr[12].Setting.PosArr[1] = new Vector2(-205f, 212f);
		FlagDataArr[12].Setting.UseHeadArr[1] = true;
		FlagDataArr[12].Setting.HeadPosArr[1] = new Vector2(190, -400);
		FlagDataArr[12].Setting.InfoArr[1] = "好的，就差最后一个就可以开启BOSS了。";
		FlagDataArr[12].Setting.InfoPosArr[1] = new Vector2(0, -400);	
		//装符印-装满3个
		FlagDataArr[13].Setting.Name = "战斗吧";
		FlagDataArr[13].Setting.StartLevel = 1;
		FlagDataArr[13].Setting.EndLevel = 1;
		FlagDataArr[13].Setting.StartID = 12;
		FlagDataArr[13].Setting.CMD = 6;
		FlagDataArr[13].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[13].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[13].Setting.PosArr[0] = new Vector2(48, 175);
		FlagDataArr[13].Setting.UseHeadArr[0] = true;
		FlagDataArr[13].Setting.HeadPosArr[0] = new Vector2(190, -400);
		FlagDataArr[13].Setting.InfoArr[0] = "BOSS已经出现了，继续战斗，副本通关有惊喜哦!";
		FlagDataArr[13].Setting.InfoPosArr[0] = new Vector2(0, -400);
		

		//装运
		FlagDataArr[14].Setting.Name = "转一下";
		FlagDataArr[14].Setting.StartLevel = 1;
		FlagDataArr[14].Setting.EndLevel = 1;
		FlagDataArr[14].Setting.StartID = 13;
		FlagDataArr[14].Setting.CMD = 35;
		FlagDataArr[14].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[14].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[14].Setting.PosArr[0] = new Vector2(-48, -74);
		FlagDataArr[14].Setting.UseHeadArr[0] = true;
		FlagDataArr[14].Setting.HeadPosArr[0] = new Vector2(190, -400);
		FlagDataArr[14].Setting.InfoArr[0] = "再转一下，装个＂运＂看看吧~";
		FlagDataArr[14].Setting.InfoPosArr[0] = new Vector2(0, -400f);		
		FlagDataArr[14].Setting.UIBindIDArr[1] = 3;
		FlagDataArr[14].Setting.UIBindStatArr[1] = 7;
		FlagDataArr[14].Setting.PosArr[1] = new Vector2(-205f, 212f);
		FlagDataArr[14].Setting.UseHeadArr[1] = true;
		FlagDataArr[14].Setting.HeadPosArr[1] = new Vector2(190, -400);
		FlagDataArr[14].Setting.InfoArr[1] = "就是它,＂运＂,装上有惊喜哦!";
		FlagDataArr[14].Setting.InfoPosArr[1] = new Vector2(0, -400f);	
		
		//点显影按钮：奖励
		FlagDataArr[15].Setting.Name = "奖励介绍";
		FlagDataArr[15].Setting.StartLevel = 1;
		FlagDataArr[15].Setting.EndLevel = 1;
		FlagDataArr[15].Setting.StartID = 14;
		FlagDataArr[15].Setting.CMD = 0;
		FlagDataArr[15].Setting.TargetUI = 903;
		FlagDataArr[15].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[15].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[15].Setting.PosArr[0] = new Vector2(191f, 375f);
		FlagDataArr[15].Setting.UseHeadArr[0] = true;
		FlagDataArr[15].Setting.HeadPosArr[0] = new Vector2(190f, -400f);
		FlagDataArr[15].Setting.InfoArr[0] = "咦~奖励改变什么东西，点开看看吧~";
		FlagDataArr[15].Setting.InfoPosArr[0] = new Vector2(0f, -400f);
		FlagDataArr[15].Setting.UIBindIDArr[1] = 3;
		FlagDataArr[15].Setting.UIBindStatArr[1] = 9;
		FlagDataArr[15].Setting.PosArr[1] = new Vector2(-153f, 380);
		FlagDataArr[15].Setting.UseHeadArr[1] = true;
		FlagDataArr[15].Setting.HeadPosArr[1] = new Vector2(190f, -400f);
		FlagDataArr[15].Setting.InfoArr[1] = "点开奖励~";
		FlagDataArr[15].Setting.InfoPosArr[1] = new Vector2(0f, -400f);
		//点显影按钮奖励介绍完毕
		FlagDataArr[16].Setting.Name = "关闭奖励介绍说明";
		FlagDataArr[16].Setting.StartLevel = 1;
		FlagDataArr[16].Setting.EndLevel = 1;
		FlagDataArr[16].Setting.StartID = 15;
		FlagDataArr[16].Setting.CMD = 0;
		FlagDataArr[16].Setting.TargetUI = 3;
		FlagDataArr[16].Setting.OnClick = true;
		FlagDataArr[16].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[16].Setting.UIBindStatArr[0] = 9;
		FlagDataArr[16].Setting.PosArr[0] = new Vector2(228f, 287f);
		FlagDataArr[16].Setting.UseHeadArr[0] = true;
		FlagDataArr[16].Setting.HeadPosArr[0] = new Vector2(190f, -400f);
		FlagDataArr[16].Setting.InfoArr[0] = "了解很多了吧，那我们继续旅途吧~";
		FlagDataArr[16].Setting.InfoPosArr[0] = new Vector2(0f, -400f);
		//继续战斗
		FlagDataArr[17].Setting.Name = "战斗吧";
		FlagDataArr[17].Setting.StartLevel = 1;
		FlagDataArr[17].Setting.EndLevel = 1;
		FlagDataArr[17].Setting.StartID = 16;
		FlagDataArr[17].Setting.CMD = 6;
		FlagDataArr[17].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[17].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[17].Setting.PosArr[0] = new Vector2(48, 175);
		FlagDataArr[17].Setting.UseHeadArr[0] = true;
		FlagDataArr[17].Setting.HeadPosArr[0] = new Vector2(190, -400);
		FlagDataArr[17].Setting.InfoArr[0] = "还没有遇见BOSS，不过应该快了，继续继续!";
		FlagDataArr[17].Setting.InfoPosArr[0] = new Vector2(0, -400);	
		//继续战斗
		FlagDataArr[18].Setting.Name = "战斗吧";
		FlagDataArr[18].Setting.StartLevel = 1;
		FlagDataArr[18].Setting.EndLevel = 1;
		FlagDataArr[18].Setting.StartID = 17;
		FlagDataArr[18].Setting.CMD = 6;
		FlagDataArr[18].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[18].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[18].Setting.PosArr[0] = new Vector2(48, 175);
		FlagDataArr[18].Setting.UseHeadArr[0] = true;
		FlagDataArr[18].Setting.HeadPosArr[0] = new Vector2(190, -400);
		FlagDataArr[18].Setting.InfoArr[0] = "哈哈!终于遇到BOSS了，看到图标了吗？你要记住哦，BOSS都是长这样滴。\n好了，赶紧战斗吧,战胜它就通过咯~";
		FlagDataArr[18].Setting.InfoPosArr[0] = new Vector2(0, -400);	
		
	
		//装技能
		FlagDataArr[19].Setting.Name = "加载技能";
		FlagDataArr[19].Setting.StartLevel = 2;
		FlagDataArr[19].Setting.EndLevel = 2;
		FlagDataArr[19].Setting.StartID = 18;
		FlagDataArr[19].Setting.CMD = 9;
		FlagDataArr[19].Setting.UIBindIDArr[0] = 2;
		FlagDataArr[19].Setting.PosArr[0] = new Vector2(-45, -440);
		FlagDataArr[19].Setting.UseHeadArr[0] = true;
		FlagDataArr[19].Setting.HeadPosArr[0] = new Vector2(208, -320);
		FlagDataArr[19].Setting.InfoArr[0] = "好啦，有没有注意到刚刚几战，除了可爱的软妹币以外，还掉落了技能卡呢？快来魔典看看~";
		FlagDataArr[19].Setting.InfoPosArr[0] = new Vector2(0, -320);
		FlagDataArr[19].Setting.UIBindIDArr[1] = 4;
		FlagDataArr[19].Setting.PosArr[1] = new Vector2(0, 240);
		FlagDataArr[19].Setting.UseHeadArr[1] = true;
		FlagDataArr[19].Setting.HeadPosArr[1] = new Vector2(140, -320);
		FlagDataArr[19].Setting.InfoArr[1] = "您希望哪位队友学会这个技能呢？那就选中他吧！";
		FlagDataArr[19].Setting.InfoPosArr[1] = new Vector2(0, -320);	
		FlagDataArr[19].Setting.UIBindIDArr[2] = 16;
		FlagDataArr[19].Setting.PosArr[2] = new Vector2(220f, -28f);
		FlagDataArr[19].Setting.UseHeadArr[2] = true;
		FlagDataArr[19].Setting.HeadPosArr[2] = new Vector2(167, -425);
		FlagDataArr[19].Setting.InfoArr[2] = "点击这里，选择主动技能装载。";
		FlagDataArr[19].Setting.InfoPosArr[2] = new Vector2(0, -425);
		FlagDataArr[19].Setting.UIBindIDArr[3] = 16;
		FlagDataArr[19].Setting.UIBindStatArr[3] = 1;
		FlagDataArr[19].Setting.PosArr[3] = new Vector2(150f, -220f);
		FlagDataArr[19].Setting.UseHeadArr[3] = true;
		FlagDataArr[19].Setting.HeadPosArr[3] = new Vector2(167, -425);
		FlagDataArr[19].Setting.InfoArr[3] = "点击这里，选择主动技能装载。";
		FlagDataArr[19].Setting.InfoPosArr[3] = new Vector2(0, -425);	
		FlagDataArr[19].Setting.UIBindIDArr[4] = 17;
		FlagDataArr[19].Setting.PosArr[4] = new Vector2(-120f, 228f);
		FlagDataArr[19].Setting.UseHeadArr[4] = true;
		FlagDataArr[19].Setting.HeadPosArr[4] = new Vector2(208, -320);
		FlagDataArr[19].Setting.InfoArr[4] = "现在装上刚刚获得的技能卡，有没有觉得强大了好多呢？";
		FlagDataArr[19].Setting.InfoPosArr[4] = new Vector2(0, -320); 	
		//继续战斗
		FlagDataArr[20].Setting.Name = "继续执行副本01";
		FlagDataArr[20].Setting.StartLevel = 2;
		FlagDataArr[20].Setting.EndLevel = 5;
		FlagDataArr[20].Setting.StartID = 19;
		FlagDataArr[20].Setting.CMD = 6;
		FlagDataArr[20].Setting.UIBindIDArr[0] = 5;
		FlagDataArr[20].Setting.PosArr[0] = new Vector2(-138f, -445f);
		FlagDataArr[20].Setting.UseHeadArr[0] = true;
		FlagDataArr[20].Setting.HeadPosArr[0] = new Vector2(208f, -320f);
		FlagDataArr[20].Setting.InfoArr[0] = "好啦，现在让我们回到帝都机场。还记得回去的方法吗？点击副本按钮，或者回到首页的地球。";
		FlagDataArr[20].Setting.InfoPosArr[0] = new Vector2(0, -320f);
		//目标跟随副本01UI
		FlagDataArr[20].Setting.UIBindIDArr[1] = 4;
		FlagDataArr[20].Setting.PosArr[1] = new Vector2(-138f, -445f);
		FlagDataArr[20].Setting.UseHeadArr[1] = true;
		FlagDataArr[20].Setting.HeadPosArr[1] = new Vector2(208f, -320f);
		FlagDataArr[20].Setting.InfoArr[1] = "好啦，现在让我们回到帝都机场。还记得回去的方法吗？点击副本按钮，或者回到首页的地球。";
		FlagDataArr[20].Setting.InfoPosArr[1] = new Vector2(0, -320f);
		//目标跟随副本01--第一关UI
		FlagDataArr[20].Setting.UIBindIDArr[2] = 16;
		FlagDataArr[20].Setting.PosArr[2] = new Vector2(-138f, -445f);
		FlagDataArr[20].Setting.UseHeadArr[2] = true;
		FlagDataArr[20].Setting.HeadPosArr[2] = new Vector2(208f, -320f);
		FlagDataArr[20].Setting.InfoArr[2] = "好啦，现在让我们回到帝都机场。还记得回去的方法吗？点击副本按钮，或者回到首页的地球。";
		FlagDataArr[20].Setting.InfoPosArr[2] = new Vector2(0, -320f);
		//副本03，点击01副本进入--岛屿UI
		FlagDataArr[20].Setting.UIBindIDArr[3] = 1;
		FlagDataArr[20].Setting.PosArr[3] = new Vector2(-170f, 54f);
		FlagDataArr[20].Setting.UseHeadArr[3] = true;
		FlagDataArr[20].Setting.HeadPosArr[3] = new Vector2(208f, -81f);
		FlagDataArr[20].Setting.InfoArr[3] = "然后点击北京，回到您刚刚战斗过的帝都~";
		FlagDataArr[20].Setting.InfoPosArr[3] = new Vector2(0, -81f);
		//副本04，点击02副本进入UI
		FlagDataArr[20].Setting.UIBindIDArr[4] = 2;
		FlagDataArr[20].Setting.PosArr[4] = new Vector2(170, 70);
		FlagDataArr[20].Setting.UseHeadArr[4] = true;
		FlagDataArr[20].Setting.HeadPosArr[4] = new Vector2(208, -160f);
		FlagDataArr[20].Setting.InfoArr[4] = "糟了，看来在我给您讲解的这段时间里，帝都又出现了需要您的新状况啊！";
		FlagDataArr[20].Setting.InfoPosArr[4] = new Vector2(0, -180f);
		FlagDataArr[20].Setting.UIBindIDArr[5] = 3;
		FlagDataArr[20].Setting.UIBindStatArr[5] = 0;
		FlagDataArr[20].Setting.PosArr[5] = new Vector2(48f, 175f);
		FlagDataArr[20].Setting.UseHeadArr[5] = true;
		FlagDataArr[20].Setting.HeadPosArr[5] = new Vector2(190, -425f);
		FlagDataArr[20].Setting.InfoArr[5] = "战斗前，再次提醒您，务必要记住镜子装上3个符印BOSS才能开启哦~";
		FlagDataArr[20].Setting.InfoPosArr[5] = new Vector2(0, -425f);
		FlagDataArr[20].Setting.UIBindIDArr[6] = 3;
		FlagDataArr[20].Setting.UIBindStatArr[6] = 1;
		FlagDataArr[20].Setting.PosArr[6] = new Vector2(182, -269);
		FlagDataArr[20].Setting.UseHeadArr[6] = true;
		FlagDataArr[20].Setting.HeadPosArr[6] = new Vector2(190, -425f);
		FlagDataArr[20].Setting.InfoArr[6] = "开始战斗吧";
		FlagDataArr[20].Setting.InfoPosArr[6] = new Vector2(0, -425f);
		//继续战斗
		FlagDataArr[21].Setting.Name = "继续执行副本02";
		FlagDataArr[21].Setting.StartLevel = 2;
		FlagDataArr[21].Setting.EndLevel = 5;
		FlagDataArr[21].Setting.StartID = 20;
		FlagDataArr[21].Setting.CMD = 6;
		FlagDataArr[21].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[21].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[21].Setting.PosArr[0] = new Vector2(7, 10000);
		FlagDataArr[21].Setting.UseHeadArr[0] = true;
		FlagDataArr[21].Setting.HeadPosArr[0] = new Vector2(163, -10000);
		FlagDataArr[21].Setting.InfoArr[0] = "第二个副本。。。";
		FlagDataArr[21].Setting.InfoPosArr[0] = new Vector2(0, -10000);
		//继续战斗
		FlagDataArr[22].Setting.Name = "继续执行副本03";
		FlagDataArr[22].Setting.StartLevel = 2;
		FlagDataArr[22].Setting.EndLevel = 5;
		FlagDataArr[22].Setting.StartID = 21;
		FlagDataArr[22].Setting.CMD = 6;
		FlagDataArr[22].Setting.UIBindIDArr[0] = 3;
		FlagDataArr[22].Setting.UIBindStatArr[0] = 0;
		FlagDataArr[22].Setting.PosArr[0] = new Vector2(7, 10000);
		FlagDataArr[22].Setting.UseHeadArr[0] = true;
		FlagDataArr[22].Setting.HeadPosArr[0] = new Vector2(163, -10000);
		FlagDataArr[22].Setting.InfoArr[0] = "第二个副本。。。";
		FlagDataArr[22].Setting.InfoPosArr[0] = new Vector2(0, -10000);
		//英雄升级
		FlagDataArr[23].Setting.Name = "卡牌升级";
		FlagDataArr[23].Setting.StartLevel = 2;
		FlagDataArr[23].Setting.EndLevel = 5;
		FlagDataArr[23].Setting.StartID = 22;
		FlagDataArr[23].Setting.CMD = 3;
		FlagDataArr[23].Setting.UIBindIDArr[0] = 19;
		FlagDataArr[23].Setting.PosArr[0] = new Vector2(0, -20000);
		FlagDataArr[23].Setting.UseHeadArr[0] = true;
		FlagDataArr[23].Setting.HeadPosArr[0] = new Vector2(163, -20000);
		FlagDataArr[23].Setting.InfoArr[0] = "恭喜你升级了。。。";
		FlagDataArr[23].Setting.InfoPosArr[0] = new Vector2(0, -20000);
		FlagDataArr[23].Setting.UIBindIDArr[1] = 2;
		FlagDataArr[23].Setting.PosArr[1] = new Vector2(-45, -440);
		FlagDataArr[23].Setting.UseHeadArr[1] = true;
		FlagDataArr[23].Setting.HeadPosArr[1] = new Vector2(208, -320);
		FlagDataArr[23].Setting.InfoArr[1] = "您真是太棒了！让我看看，这次您获得了卡牌，可以让您收服的小弟们升级哦！";
		FlagDataArr[23].Setting.InfoPosArr[1] = new Vector2(0, -320);
		FlagDataArr[23].Setting.UIBindIDArr[2] = 4;
		FlagDataArr[23].Setting.PosArr[2] = new Vector2(0, 240);
		FlagDataArr[23].Setting.UseHeadArr[2] = true;
		FlagDataArr[23].Setting.HeadPosArr[2] = new Vector2(140, -320);
		FlagDataArr[23].Setting.InfoArr[2] = "和之前一样，先选择需要升级的英雄";
		FlagDataArr[23].Setting.InfoPosArr[2] = new Vector2(0, -320);
		FlagDataArr[23].Setting.UIBindIDArr[3] = 16;
		FlagDataArr[23].Setting.PosArr[3] = new Vector2(-222f, 194f);
		FlagDataArr[23].Setting.UseHeadArr[3] = true;
		FlagDataArr[23].Setting.HeadPosArr[3] = new Vector2(167, -425);
		FlagDataArr[23].Setting.InfoArr[3] = "没错，然后点击升级按钮";
		FlagDataArr[23].Setting.InfoPosArr[3] = new Vector2(0, -425);
		FlagDataArr[23].Setting.UIBindIDArr[4] = 6;
		FlagDataArr[23].Setting.PosArr[4] = new Vector2(-100f, -40f);
		FlagDataArr[23].Setting.UseHeadArr[4] = true;
		FlagDataArr[23].Setting.HeadPosArr[4] = new Vector2(140, -320);
		FlagDataArr[23].Setting.InfoArr[4] = "再选择刚刚获得的卡牌，看，升级了！";
		FlagDataArr[23].Setting.InfoPosArr[4] = new Vector2(0, -320);
		FlagDataArr[23].Setting.UIBindIDArr[5] = 6;
		FlagDataArr[23].Setting.UIBindStatArr[5] = 2;
		FlagDataArr[23].Setting.PosArr[5] = new Vector2(162, 159f);
		FlagDataArr[23].Setting.UseHeadArr[5] = true;
		FlagDataArr[23].Setting.HeadPosArr[5] = new Vector2(208, -320);
		FlagDataArr[23].Setting.InfoArr[5] = "嗯，天朝生存法则的第一课，就到这里~有机会我们还会再见面的！我先告辞啦，嘻嘻~";
		FlagDataArr[23].Setting.InfoPosArr[5] = new Vector2(0, -320);
		//卡牌强化，
		FlagDataArr[24].Setting.Name = "卡牌强化";
		FlagDataArr[24].Setting.StartLevel = 3;
		FlagDataArr[24].Setting.EndLevel = 5;
		FlagDataArr[24].Setting.StartID = 23;
		FlagDataArr[24].Setting.CMD = 0;
		FlagDataArr[24].Setting.TargetUI = 7;
		FlagDataArr[24].Setting.UIBindIDArr[0] = 0;
		FlagDataArr[24].Setting.PosArr[0] = new Vector2(-45, -440);
		FlagDataArr[24].Setting.UseHeadArr[0] = true;
		FlagDataArr[24].Setting.HeadPosArr[0] = new Vector2(200, -280);
		FlagDataArr[24].Setting.InfoArr[0] = "看来您获得了不少钱,这么多钱可以去强化增强实力了。";
		FlagDataArr[24].Setting.InfoPosArr[0] = new Vector2(0, -300f);
		FlagDataArr[24].Setting.UIBindIDArr[1] = 1;
		FlagDataArr[24].Setting.PosArr[1] = new Vector2(-45, -440);
		FlagDataArr[24].Setting.UseHeadArr[1] = true;
		FlagDataArr[24].Setting.HeadPosArr[1] = new Vector2(200, -280);
		FlagDataArr[24].Setting.InfoArr[1] = "看来您获得了不少钱,这么多钱可以去强化增强实力了。";
		FlagDataArr[24].Setting.InfoPosArr[1] = new Vector2(0, -300f);
		//选择需要强化的英雄卡牌
		FlagDataArr[24].Setting.UIBindIDArr[2] = 4;
		FlagDataArr[24].Setting.PosArr[2] = new Vector2(0, 230);
		FlagDataArr[24].Setting.UseHeadArr[2] = true;
		FlagDataArr[24].Setting.HeadPosArr[2] = new Vector2(190, -320);
		FlagDataArr[24].Setting.InfoArr[2] = "和之前一样，先选择需要强化的英雄";
		FlagDataArr[24].Setting.InfoPosArr[2] = new Vector2(0, -300f);
		FlagDataArr[24].Setting.UIBindIDArr[3] = 16;
		FlagDataArr[24].Setting.PosArr[3] = new Vector2(-222f, 89f);
		FlagDataArr[24].Setting.UseHeadArr[3] = true;
		FlagDataArr[24].Setting.HeadPosArr[3] = new Vector2(190, -320);
		FlagDataArr[24].Setting.InfoArr[3] = "没错，然后点击强化按钮";
		FlagDataArr[24].Setting.InfoPosArr[3] = new Vector2(0, -300);
		FlagDataArr[24].Setting.UIBindIDArr[4] = 2;
		FlagDataArr[24].Setting.PosArr[4] = new Vector2(-45, -440);
		FlagDataArr[24].Setting.UseHeadArr[4] = true;
		FlagDataArr[24].Setting.HeadPosArr[4] = new Vector2(200, -280);
		FlagDataArr[24].Setting.InfoArr[4] = "看来您获得了不少钱,这么多钱可以去强化增强实力了。";
		FlagDataArr[24].Setting.InfoPosArr[4] = new Vector2(0, -300f);
		//选择回到强化界面
		FlagDataArr[24].Setting.UIBindIDArr[5] = 6;
		FlagDataArr[24].Setting.PosArr[5] = new Vector2(-45, -440);
		FlagDataArr[24].Setting.UseHeadArr[5] = true;
		FlagDataArr[24].Setting.HeadPosArr[5] = new Vector2(200, -280);
		FlagDataArr[24].Setting.InfoArr[5] = "看来您获得了不少钱,这么多钱可以去强化增强实力了,返回到魔典";
		FlagDataArr[24].Setting.InfoPosArr[5] = new Vector2(0, -300f);
		//合成界面
		FlagDataArr[25].Setting.Name = "合成界面";
		FlagDataArr[25].Setting.StartLevel = 4;
		FlagDataArr[25].Setting.EndLevel = 10;
		FlagDataArr[25].Setting.StartID = 24;
		FlagDataArr[25].Setting.CMD = 0;
		FlagDataArr[25].Setting.TargetUI = 20;
		FlagDataArr[25].Setting.UIBindIDArr[0] = 0;
		FlagDataArr[25].Setting.PosArr[0] = new Vector2(0, -325);
		FlagDataArr[25].Setting.UseHeadArr[0] = true;
		FlagDataArr[25].Setting.HeadPosArr[0] = new Vector2(195, -148);
		FlagDataArr[25].Setting.InfoArr[0] = "点击合成按钮,就可以合成经验卡啦，这样升级就容易了。";
		FlagDataArr[25].Setting.InfoPosArr[0] = new Vector2(0, -161f);
		FlagDataArr[25].Setting.UIBindIDArr[1] = 4;
		FlagDataArr[25].Setting.PosArr[1] = new Vector2(-230, -450);
		FlagDataArr[25].Setting.UseHeadArr[1] = true;
		FlagDataArr[25].Setting.HeadPosArr[1] = new Vector2(200, -280);
		FlagDataArr[25].Setting.InfoArr[1] = "想要卡牌等级升的更快些，我们需要去合成经验卡让我带您去吧。";
		FlagDataArr[25].Setting.InfoPosArr[1] = new Vector2(0, -300f);
		FlagDataArr[25].Setting.UIBindIDArr[2] = 1;
		FlagDataArr[25].Setting.UIBindStatArr[2] = 0;
		FlagDataArr[25].Setting.PosArr[2] = new Vector2(-230, -450);
		FlagDataArr[25].Setting.UseHeadArr[2] = true;
		FlagDataArr[25].Setting.HeadPosArr[2] = new Vector2(200, -280);
		FlagDataArr[25].Setting.InfoArr[2] = "想要卡牌等级升的更快些，我们需要去合成经验卡让我带您去吧。";
		FlagDataArr[25].Setting.InfoPosArr[2] = new Vector2(0, -300f);
		FlagDataArr[25].Setting.UIBindIDArr[3] = 2;
		FlagDataArr[25].Setting.PosArr[3] = new Vector2(-230, -450);
		FlagDataArr[25].Setting.UseHeadArr[3] = true;
		FlagDataArr[25].Setting.HeadPosArr[3] = new Vector2(200, -280);
		FlagDataArr[25].Setting.InfoArr[3] = "想要卡牌等级升的更快些，我们需要去合成经验卡让我带您去吧。";
		FlagDataArr[25].Setting.InfoPosArr[3] = new Vector2(0, -300f);
		
		//10级上阵
		FlagDataArr[26].Setting.Name = "10级上阵";
		FlagDataArr[26].Setting.StartLevel = 10;
		FlagDataArr[26].Setting.EndLevel = 20;
		FlagDataArr[26].Setting.StartID = 25;
		FlagDataArr[26].Setting.CMD = 0;
		FlagDataArr[26].Setting.TargetUI = 5;
		FlagDataArr[26].Setting.UIBindIDArr[0] = 0;
		FlagDataArr[26].Setting.PosArr[0] = new Vector2(-44, -445);
		FlagDataArr[26].Setting.UseHeadArr[0] = true;
		FlagDataArr[26].Setting.HeadPosArr[0] = new Vector2(200, -320);
		FlagDataArr[26].Setting.InfoArr[0] = "您已经到达了10级，现在可以带6个队友作战啦，点击“魔典”按钮查看阵形";
		FlagDataArr[26].Setting.InfoPosArr[0] = new Vector2(0, -320f);
		FlagDataArr[26].Setting.UIBindIDArr[1] = 4;
		FlagDataArr[26].Setting.PosArr[1] = new Vector2(0, -28);
		FlagDataArr[26].Setting.UseHeadArr[1] = true;
		FlagDataArr[26].Setting.HeadPosArr[1] = new Vector2(200, -150);
		FlagDataArr[26].Setting.InfoArr[1] = "您已经到达了10级，现在可以带6个队友作战啦。";
		FlagDataArr[26].Setting.InfoPosArr[1] = new Vector2(0, -150f);
		FlagDataArr[26].Setting.UIBindIDArr[2] = 1;
		FlagDataArr[26].Setting.UIBindStatArr[2] = 0;
		FlagDataArr[26].Setting.PosArr[2] = new Vector2(-44, -445);
		FlagDataArr[26].Setting.UseHeadArr[2] = true;
		FlagDataArr[26].Setting.HeadPosArr[2] = new Vector2(200, -320);
		FlagDataArr[26].Setting.InfoArr[2] = "您已经到达了10级，现在可以带6个队友作战啦，点击“魔典”按钮查看阵形";
		FlagDataArr[26].Setting.InfoPosArr[2] = new Vector2(0, -320f);
		FlagDataArr[26].Setting.UIBindIDArr[3] = 2;
		FlagDataArr[26].Setting.PosArr[3] = new Vector2(-45, -440);
		FlagDataArr[26].Setting.UseHeadArr[3] = true;
		FlagDataArr[26].Setting.HeadPosArr[3] = new Vector2(200, -320);
		FlagDataArr[26].Setting.InfoArr[3] = "您已经到达了10级，现在可以带6个队友作战啦，现在就去GO~";
		FlagDataArr[26].Setting.InfoPosArr[3] = new Vector2(0, -320f);
		
		//抽卡
		FlagDataArr[27].Setting.Name = "抽卡";
		FlagDataArr[27].Setting.StartLevel = 10;
		FlagDataArr[27].Setting.EndLevel = 20;
		FlagDataArr[27].Setting.StartID = 26;
		FlagDataArr[27].Setting.CMD = 0;
		FlagDataArr[27].Setting.TargetUI = 11;
		FlagDataArr[27].Setting.UIBindIDArr[0] = 0;
		FlagDataArr[27].Setting.PosArr[0] = new Vector2(218, -332);
		FlagDataArr[27].Setting.UseHeadArr[0] = true;
		FlagDataArr[27].Setting.HeadPosArr[0] = new Vector2(200, -71);
		FlagDataArr[27].Setting.InfoArr[0] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
		FlagDataArr[27].Setting.InfoPosArr[0] = new Vector2(0, -77f);
		FlagDataArr[27].Setting.UIBindIDArr[1] = 4;
		FlagDataArr[27].Setting.PosArr[1] = new Vector2(-228, -445);
		FlagDataArr[27].Setting.UseHeadArr[1] = true;
		FlagDataArr[27].Setting.HeadPosArr[1] = new Vector2(200, -265);
		FlagDataArr[27].Setting.InfoArr[1] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
		FlagDataArr[27].Setting.InfoPosArr[1] = new Vector2(0, -275f);
		FlagDataArr[27].Setting.UIBindIDArr[2] = 1;
		FlagDataArr[27].Setting.UIBindStatArr[2] = 0;
		FlagDataArr[27].Setting.PosArr[2] = new Vector2(-228, -445);
		FlagDataArr[27].Setting.UseHeadArr[2] = true;
		FlagDataArr[27].Setting.HeadPosArr[2] = new Vector2(200, -265);
		FlagDataArr[27].Setting.InfoArr[2] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
		FlagDataArr[27].Setting.InfoPosArr[2] = new Vector2(0, -275f);
		FlagDataArr[27].Setting.UIBindIDArr[3] = 2;
		FlagDataArr[27].Setting.PosArr[3] = new Vector2(-228, -445);
		FlagDataArr[27].Setting.UseHeadArr[3] = true;
		FlagDataArr[27].Setting.HeadPosArr[3] = new Vector2(200, -265);
		FlagDataArr[27].Setting.InfoArr[3] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
		FlagDataArr[27].Setting.InfoPosArr[3] = new Vector2(0, -275f);
		FlagDataArr[27].Setting.UIBindIDArr[4] = 5;
		FlagDataArr[27].Setting.PosArr[4] = new Vector2(-228, -445);
		FlagDataArr[27].Setting.UseHeadArr[4] = true;
		FlagDataArr[27].Setting.HeadPosArr[4] = new Vector2(200, -265);
		FlagDataArr[27].Setting.InfoArr[4] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
		FlagDataArr[27].Setting.InfoPosArr[4] = new Vector2(0, -275f);
	
		//去商城
		FlagDataArr[28].Setting.Name = "商城";
		FlagDataArr[28].Setting.StartLevel = 10;
		FlagDataArr[28].Setting.EndLevel = 20;
		FlagDataArr[28].Setting.StartID = 27;
		FlagDataArr[28].Setting.CMD = 0;
		FlagDataArr[28].Setting.TargetUI = 12;
		FlagDataArr[28].Setting.UIBindIDArr[0] = 0;
		FlagDataArr[28].Setting.PosArr[0] = new Vector2(230, -453);
		FlagDataArr[28].Setting.UseHeadArr[0] = true;
		FlagDataArr[28].Setting.HeadPosArr[0] = new Vector2(200, -328);
		FlagDataArr[28].Setting.InfoArr[0] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
		FlagDataArr[28].Setting.InfoPosArr[0] = new Vector2(0, -328f);
		FlagDataArr[28].Setting.UIBindIDArr[1] = 4;
		FlagDataArr[28].Setting.PosArr[1] = new Vector2(230, -453);
		FlagDataArr[28].Setting.UseHeadArr[1] = true;
		FlagDataArr[28].Setting.HeadPosArr[1] = new Vector2(200, -265);
		FlagDataArr[28].Setting.InfoArr[1] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
		FlagDataArr[28].Setting.InfoPosArr[1] = new Vector2(0, -275f);
		FlagDataArr[28].Setting.UIBindIDArr[2] = 1;
		FlagDataArr[28].Setting.UIBindStatArr[2] = 0;
		FlagDataArr[28].Setting.PosArr[2] = new Vector2(230, -453);
		FlagDataArr[28].Setting.UseHeadArr[2] = true;
		FlagDataArr[28].Setting.HeadPosArr[2] = new Vector2(200, -265);
		FlagDataArr[28].Setting.InfoArr[2] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
		FlagDataArr[28].Setting.InfoPosArr[2] = new Vector2(0, -275f);
		FlagDataArr[28].Setting.UIBindIDArr[3] = 2;
		FlagDataArr[28].Setting.PosArr[3] = new Vector2(230, -453);
		FlagDataArr[28].Setting.UseHeadArr[3] = true;
		FlagDataArr[28].Setting.HeadPosArr[3] = new Vector2(200, -265);
		FlagDataArr[28].Setting.InfoArr[3] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
		FlagDataArr[28].Setting.InfoPosArr[3] = new Vector2(0, -275f);
		FlagDataArr[28].Setting.UIBindIDArr[4] = 5;
		FlagDataArr[28].Setting.PosArr[4] = new Vector2(230, -453);
		FlagDataArr[28].Setting.UseHeadArr[4] = true;
		FlagDataArr[28].Setting.HeadPosArr[4] = new Vector2(200, -265);
		FlagDataArr[28].Setting.InfoArr[4] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
		FlagDataArr[28].Setting.InfoPosArr[4] = new Vector2(0, -275f);
		FlagDataArr[28].Setting.UIBindIDArr[5] = 11;
		FlagDataArr[28].Setting.PosArr[5] = new Vector2(230, -453);
		FlagDataArr[28].Setting.UseHeadArr[5] = true;
		FlagDataArr[28].Setting.HeadPosArr[5] = new Vector2(200, -265);
		FlagDataArr[28].Setting.InfoArr[5] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
		FlagDataArr[28].Setting.InfoPosArr[5] = new Vector2(0, -275f);
		
		//到天梯
		FlagDataArr[29].Setting.Name = "天梯";
		FlagDataArr[29].Setting.StartLevel = 12;
		FlagDataArr[29].Setting.EndLevel = 20;
		FlagDataArr[29].Setting.StartID = 28;
		FlagDataArr[29].Setting.CMD = 0;
		FlagDataArr[29].Setting.TargetUI = 13;
		FlagDataArr[29].Setting.UIBindIDArr[0] = 0;
		FlagDataArr[29].Setting.PosArr[0] = new Vector2(141, -447);
		FlagDataArr[29].Setting.UseHeadArr[0] = true;
		FlagDataArr[29].Setting.HeadPosArr[0] = new Vector2(200, -265);
		FlagDataArr[29].Setting.InfoArr[0] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
		FlagDataArr[29].Setting.InfoPosArr[0] = new Vector2(0, -328f);
		FlagDataArr[29].Setting.UIBindIDArr[1] = 4;
		FlagDataArr[29].Setting.PosArr[1] = new Vector2(141, -447);
		FlagDataArr[29].Setting.UseHeadArr[1] = true;
		FlagDataArr[29].Setting.HeadPosArr[1] = new Vector2(200, -265);
		FlagDataArr[29].Setting.InfoArr[1] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
		FlagDataArr[29].Setting.InfoPosArr[1] = new Vector2(0, -275f);
		FlagDataArr[29].Setting.UIBindIDArr[2] = 1;
		FlagDataArr[29].Setting.UIBindStatArr[2] = 0;
		FlagDataArr[29].Setting.PosArr[2] = new Vector2(141, -447);
		FlagDataArr[29].Setting.UseHeadArr[2] = true;
		FlagDataArr[29].Setting.HeadPosArr[2] = new Vector2(200, -265);
		FlagDataArr[29].Setting.InfoArr[2] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
		FlagDataArr[29].Setting.InfoPosArr[2] = new Vector2(0, -275f);
		FlagDataArr[29].Setting.UIBindIDArr[3] = 2;
		FlagDataArr[29].Setting.PosArr[3] = new Vector2(141, -447);
		FlagDataArr[29].Setting.UseHeadArr[3] = true;
		FlagDataArr[29].Setting.HeadPosArr[3] = new Vector2(200, -265);
		FlagDataArr[29].Setting.InfoArr[3] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
		FlagDataArr[29].Setting.InfoPosArr[3] = new Vector2(0, -275f);
		FlagDataArr[29].Setting.UIBindIDArr[4] = 5;
		FlagDataArr[29].Setting.PosArr[4] = new Vector2(141, -447);
		FlagDataArr[29].Setting.UseHeadArr[4] = true;
		FlagDataArr[29].Setting.HeadPosArr[4] = new Vector2(200, -265);
		FlagDataArr[29].Setting.InfoArr[4] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
		FlagDataArr[29].Setting.InfoPosArr[4] = new Vector2(0, -275f);
	}
#endregion
}
