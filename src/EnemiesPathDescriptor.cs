/*
 * Keeps a static table of levels, each an ordered list of flows, where a flow is an ordered list
 * of BLOCKTYPE values. Init fills the table, SetLevel picks an index and rewinds both cursors, and
 * callers then pull flows with GetNextFlow(false) until IsLevelEnded reports that the scripted
 * list is used up. Passing true to GetNextFlow ignores the table and builds a random flow whose
 * block budget grows with m_iFlowCount. All state lives in static fields, so one current level and
 * one pair of cursors are shared by every caller.
 */
using System;
using System.Collections;

/// <summary>
/// Has only static members, so no instance is ever needed. Init must run before CurrentLevel,
/// GetNextFlow(false) or IsLevelEnded, because all three index into m_aLevels.
/// </summary>
public class EnemiesPathDescriptor
{
    #region Enums

    /// <summary>
    /// Values run from 0 to 15 in declaration order, because only BT_NONE has an explicit value.
    /// GetNextInfiniteFlow picks blocks by numeric range, so inserting or reordering members
    /// changes which values it produces and what each one costs.
    /// </summary>
    public enum BLOCKTYPE
    {
        /// <summary>
        /// None of the code here adds BT_NONE to a flow; it only anchors the numbering at zero.
        /// </summary>
        BT_NONE = 0,
        /// <summary>
        /// Values 1 to 3 are the single-part values, the ones Random.Range(1, 4) yields, and each
        /// costs one unit of the infinite-flow budget.
        /// </summary>
        BT_LEFT,
        BT_RIGHT,
        BT_CENTER			,
        /// <summary>
        /// Values 4 to 9 are the two-part values, and each costs two units of the infinite-flow
        /// budget.
        /// </summary>
        BT_LEFT_CENTER			,
        BT_CENTER_LEFT			,
        BT_LEFT_RIGHT			,
        BT_RIGHT_LEFT			,
        BT_CENTER_RIGHT			,
        BT_RIGHT_CENTER			,
        /// <summary>
        /// Values 10 to 15 are the three-part values, which appear only in the scripted levels and
        /// never come from the random generator.
        /// </summary>
        BT_LEFT_CENTER_RIGHT		,
        BT_RIGHT_CENTER_LEFT		,
        BT_CENTER_LEFT_RIGHT		,
        BT_CENTER_RIGHT_LEFT		,
        BT_LEFT_RIGHT_CENTER		,
        BT_RIGHT_LEFT_CENTER		,
    }

    #endregion

    #region Members
    /// <summary>
    /// Holds the levels in the order Init appends them. A level's position in this list is the
    /// number that SetLevel and CurrentLevel use, so the call order in Init fixes every index. The
    /// list only grows: calling Init twice appends a second set of eleven levels after the first,
    /// and indices 0 to 10 still reach the first set.
    /// </summary>
    private static ArrayList m_aLevels = new ArrayList();
    /// <summary>
    /// Index of the next flow that GetNextFlow(false) returns from the current level. SetLevel
    /// resets it to 0, and IsLevelEnded compares it against the level's flow count.
    /// </summary>
    private static int m_iCurrentPoint = 0;
    /// <summary>
    /// Index into m_aLevels. Nothing range-checks it when it is set, so a bad value only fails
    /// later, when CurrentLevel, GetNextFlow(false) or IsLevelEnded reads the list.
    /// </summary>
    private static int m_iCurrentLevel = 0;
    /// <summary>
    /// Counts the flows that GetNextInfiniteFlow has built since the last SetLevel, and sets the
    /// size of the next random flow. The scripted path never changes it.
    /// </summary>
    private static int m_iFlowCount = 0;

    #endregion

    #region Accessors

    public static Level CurrentLevel
    {
        get
        {
            // The ArrayList indexer throws ArgumentOutOfRangeException outside 0..Count-1, so this
            // fails before Init runs or when SetLevel was given an index past the end. The as cast
            // would give null for an element that is not a Level, but every element Init adds is a
            // Level.
            return m_aLevels[m_iCurrentLevel] as Level;
        }
    }

    #endregion

    #region Functions

    /// <summary>
    /// Both cursors go back to zero, so a replayed level starts again at its first flow and an
    /// infinite run starts again at the three-unit budget. iLevel is stored as given, with no check
    /// against m_aLevels.Count.
    /// </summary>
    public static void SetLevel(int iLevel)
    {
        m_iCurrentPoint = 0;
        m_iCurrentLevel = iLevel;
        m_iFlowCount = 0;
    }

    /// <summary>
    /// The flag alone chooses the source. True builds a fresh random flow and never reads m_aLevels
    /// or m_iCurrentPoint. False steps through the current level's scripted flows and advances the
    /// cursor.
    /// </summary>
    public static Flow GetNextFlow(bool bInfiniteFlow)
    {
        if (bInfiniteFlow)
            return GetNextInfiniteFlow();
        else
            return GetNextFlow();
    }

    /// <summary>
    /// Builds one random flow from a budget of units, where a single-part block costs one unit and
    /// a two-part block costs two. It then increments m_iFlowCount, so later calls get equal or
    /// larger budgets until the top tier of 10.
    /// </summary>
    static Flow GetNextInfiniteFlow()
    {
        Flow flow = new Flow();
        // Every generated flow carries id 0. Unlike scripted flows, the id here does not mark a
        // position in any level.
        flow.FlowCountId = 0;
       

        // Budget tiers by m_iFlowCount: 0-5 gives 3, 6-10 gives 4, 11-15 gives 5, 16-20 gives 6,
        // 21-25 gives 7, 26-35 gives 8, 36-40 gives 9, and anything above 40 gives 10. For
        // example, the first call sees 0 and gets 3, and the seventh call sees 6 and gets 4. The
        // 26-35 tier spans ten counts while the others span five or six. A negative count matches
        // no tier, which leaves 0 and returns an empty flow.
        int iRequiredBlocks = 0;

        if (m_iFlowCount >= 0 && m_iFlowCount <= 5)
            iRequiredBlocks = 3;
        else if (m_iFlowCount > 5 && m_iFlowCount <= 10)
            iRequiredBlocks = 4;
        else if (m_iFlowCount > 10 && m_iFlowCount <= 15)
            iRequiredBlocks = 5;
        else if (m_iFlowCount > 15 && m_iFlowCount <= 20)
            iRequiredBlocks = 6;
        else if (m_iFlowCount > 20 && m_iFlowCount <= 25)
            iRequiredBlocks = 7;
        else if (m_iFlowCount > 25 && m_iFlowCount <= 35)
            iRequiredBlocks = 8;
        else if (m_iFlowCount > 35 && m_iFlowCount <= 40)
            iRequiredBlocks = 9;
        else if (m_iFlowCount > 40)
            iRequiredBlocks = 10;

        // Each pass adds one entry and spends one or two units, and no branch can overspend, so
        // the loop always ends with the budget at exactly 0. A budget of n yields between
        // ceil(n/2) and n entries. For example, a budget of 3 gives either three single-part
        // values, a two-part value then a single-part value, or a single-part value then a
        // two-part value.
        while (iRequiredBlocks > 0)
        {
            // Every branch overwrites these starting values before Add runs, so they never reach
            // the flow.
            int iBlockIndex=1;
            int iRandom = 1;
            
            // With 3 or more units left, either cost still leaves at least 1 unit, so both kinds
            // of block are allowed.
            if (iRequiredBlocks > 2)
            {
                // Range(0, 2) has an exclusive upper bound, so it returns 0 or 1: a coin flip
                // between one single-part value and one two-part value.
                iRandom = UnityEngine.Random.Range(0, 2);
                if (iRandom == 0)
                {
                    iBlockIndex = UnityEngine.Random.Range(1, 4); //1,2,3   
                    // Spending one unit from 3 leaves 2, which the next pass handles in the branch
                    // below.
                    iRequiredBlocks -= 1;
                }
                else if (iRandom == 1)
                {
                    // Range(4, 10) excludes 10, so it yields 4 to 9, the two-part values. The
                    // three-part values from 10 to 15 are never chosen here.
                    iBlockIndex = UnityEngine.Random.Range(4, 10);
                    // Spending two units from 3 leaves 1, which forces a single-part value on the
                    // next pass.
                    iRequiredBlocks -= 2;
                }
                // Add sits after the inner if, so each pass adds exactly one entry whichever cost
                // was chosen.
                flow.PathOwner.Add((BLOCKTYPE)iBlockIndex);
            }
            else if (iRequiredBlocks > 1)
            {
                    // With exactly 2 units left, this branch makes the same coin flip as the one
                    // above. A two-part pick spends the last 2 units and ends the loop.
                    iRandom = UnityEngine.Random.Range(0, 2);
                    if(iRandom == 0)
                    {
                        iBlockIndex = UnityEngine.Random.Range(1, 4);
                        iRequiredBlocks -= 1;
                    }
                    else if(iRandom == 1)
                    {
                        iBlockIndex = UnityEngine.Random.Range(4, 10);
                        iRequiredBlocks -= 2;
                    }

                    flow.PathOwner.Add((BLOCKTYPE)iBlockIndex);
            }
            else if (iRequiredBlocks > 0)
            {
                // With 1 unit left, only a single-part value fits, so the coin flip is skipped and
                // the choice is fixed at 0.
                iRandom = 0;
                if (iRandom == 0)
                {
                    iBlockIndex = UnityEngine.Random.Range(1, 4);
                    iRequiredBlocks -= 1;
                }

                flow.PathOwner.Add((BLOCKTYPE)iBlockIndex);
            }
           
        }

        
        // The count is incremented after the flow is built, so each call's tier comes from the
        // count before that call. SetLevel is the only place that resets it.
        m_iFlowCount += 1;
        
        // The flow is new on each call and is not stored in any level, so infinite play leaves
        // m_aLevels and m_iCurrentPoint untouched.
        return flow;
    }

    /// <summary>
    /// Returns the current level's flow at m_iCurrentPoint and then advances the cursor, so
    /// successive calls walk the flows in the order AddFlow received them. Nothing here stops at
    /// the end of the list; IsLevelEnded is the check for that.
    /// </summary>
    static Flow GetNextFlow()
    {
        // The level is looked up by index on every call rather than cached, so a SetLevel between
        // two calls switches levels at once.
        Level level = m_aLevels[m_iCurrentLevel] as Level;

        // The explicit cast throws InvalidCastException if the entry is not a Flow, rather than
        // returning null.
        Flow returnFlow = (Flow)level.Flows[m_iCurrentPoint];

        // The cursor moves only after a successful read, so a lookup that throws leaves it
        // unchanged.
        m_iCurrentPoint++;

        return returnFlow;
    }

    /// <summary>
    /// Returns true once GetNextFlow(false) has handed out every flow of the current level.
    /// Infinite flows do not move the cursor, so they never bring this closer to true.
    /// </summary>
    public static bool IsLevelEnded()
    {
        // Throws from the ArrayList indexer under the same conditions as CurrentLevel.
        Level level = m_aLevels[m_iCurrentLevel] as Level;

        // The test is equality, which is enough because the cursor starts at 0 and only moves one
        // step per GetNextFlow(false) call.
        return m_iCurrentPoint == level.Flows.Count;

    }

    /// <summary>
    /// Appends eleven levels in this order, so levels 0 to 9 get indices 0 to 9 and the endless
    /// level gets index 10. Reordering these calls renumbers the levels for every SetLevel caller.
    /// </summary>
    public static void Init()
    {
        InitLevel0();
        InitLevel1();
        InitLevel2();
        InitLevel3();
        InitLevel4();
        InitLevel5();
        InitLevel6();
        InitLevel7();
        InitLevel8();
        InitLevel9();
        // Added last, so after a single Init it sits at index 10.
        InitLevelEndless();
    }

    /// <summary>
    /// Test
    /// </summary>
    static void InitTestLevel()
    {
        // Builds seven flows of growing length, from two to eight entries, and from flow 2 onward
        // each ends with a multi-part value. Its flows match those of InitLevel3; only the Level
        // arguments differ.
        Level level = new Level("level_0", 40f, 70f, 1.2f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);


        m_aLevels.Add(level);
    }
    
    static void InitLevelEndless()
    {
        // No flows are added, so GetNextFlow(false) has no scripted entries to return for this
        // level. GetNextFlow(true) builds flows without reading the table at all.
        Level level = new Level("level_endless", 30f, 70f, 1.2f);

        m_aLevels.Add(level);
    }

    static void InitLevel0()
    {
        // Uses only the single-part values 1 to 3. Flows grow from one entry to three, then four,
        // and the last is an eight-entry run that repeats LEFT, CENTER, RIGHT, CENTER twice.
        Level level = new Level("level_0",30f, 40f, 1.1f);

        Flow flow0 = new Flow();
        // Each FlowCountId matches the flow's position in the level, because the AddFlow calls
        // below run in the same order.
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        
        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow7 = new Flow();
        flow7.FlowCountId = 7;
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow8 = new Flow();
        flow8.FlowCountId = 8;
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        // The order of AddFlow calls is the order GetNextFlow(false) returns the flows. The level
        // is appended to m_aLevels only after all its flows are in place.
        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);
        level.AddFlow(flow7);
        level.AddFlow(flow8);

        m_aLevels.Add(level);
    }

    static void InitLevel1()
    {
        // Still uses single-part values only, but the flows are longer: flows 3, 4, 5 and 8 have
        // five, eight, ten and eleven entries.
        Level level = new Level("level_1",30f, 45f, 1.1f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow7 = new Flow();
        flow7.FlowCountId = 7;
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow8 = new Flow();
        flow8.FlowCountId = 8;
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);
        level.AddFlow(flow7);
        level.AddFlow(flow8);

        m_aLevels.Add(level);
    }

    static void InitLevel2()
    {
        // Uses two-part values alongside single parts for the first time in Init's order. Flows 1
        // to 3 are each a single two-part entry, later flows mix them with single parts, and no
        // three-part value appears.
        Level level = new Level("level_2",30f, 45f, 1.1f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT_CENTER);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        Flow flow7 = new Flow();
        flow7.FlowCountId = 7;
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        Flow flow8 = new Flow();
        flow8.FlowCountId = 8;
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);
        level.AddFlow(flow7);
        level.AddFlow(flow8);

        m_aLevels.Add(level);
    }

    static void InitLevel3()
    {
        // Has the same seven flows as InitTestLevel, two to eight entries long, with its one
        // three-part value at the end of the last flow.
        Level level = new Level("level_3",35f, 50f, 1.2f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);

        m_aLevels.Add(level);
    }

    static void InitLevel4()
    {
        // Opens with one-entry flows made of two-part values. Flow 4's only entry is the
        // three-part CENTER_RIGHT_LEFT.
        Level level = new Level("level_4",35f, 50f, 1.1f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT_LEFT);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow7 = new Flow();
        flow7.FlowCountId = 7;
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        Flow flow8 = new Flow();
        flow8.FlowCountId = 8;
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);
        level.AddFlow(flow7);
        level.AddFlow(flow8);

        m_aLevels.Add(level);
    }

    static void InitLevel5()
    {
        // Mostly eight-entry flows. Flow 0 is LEFT eight times, flow 1 is RIGHT except for a LEFT
        // as its fifth entry, and flow 8 is a single three-part entry.
        Level level = new Level("level_5",35f, 50f, 1.1f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow7 = new Flow();
        flow7.FlowCountId = 7;
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow8 = new Flow();
        flow8.FlowCountId = 8;
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);
        level.AddFlow(flow7);
        level.AddFlow(flow8);

        m_aLevels.Add(level);
    }

    static void InitLevel6()
    {
        // Flows 0 to 4 have eight entries and flows 5 to 8 have six. Three-part values sit at the
        // start or end of flows 5, 6 and 7.
        Level level = new Level("level_5", 35f, 50f, 1.1f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);

        Flow flow7 = new Flow();
        flow7.FlowCountId = 7;
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);

        Flow flow8 = new Flow();
        flow8.FlowCountId = 8;
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);
        level.AddFlow(flow7);
        level.AddFlow(flow8);

        m_aLevels.Add(level);
    }


    static void InitLevel7()
    {
        // Uses alternating patterns. Flows 0 and 1 place a repeated two-part value at every other
        // entry, and flow 2 does the same with RIGHT_LEFT before a CENTER_RIGHT_LEFT near its end.
        Level level = new Level("level_7",40f, 55f, 1.1f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);

        Flow flow7 = new Flow();
        flow7.FlowCountId = 7;
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT);

        Flow flow8 = new Flow();
        flow8.FlowCountId = 8;
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);
        level.AddFlow(flow7);
        level.AddFlow(flow8);

        m_aLevels.Add(level);
    }

    static void InitLevel8()
    {
        // Uses three three-part orderings: RIGHT_CENTER_LEFT, CENTER_LEFT_RIGHT and
        // RIGHT_LEFT_CENTER. Flow 1 is four two-part entries that alternate between LEFT_RIGHT and
        // RIGHT_LEFT.
        Level level = new Level("level_8", 40f, 50f, 1.01f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);

        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);

        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_CENTER_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT_CENTER_LEFT);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);


        Flow flow7 = new Flow();
        flow7.FlowCountId = 7;
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);


        Flow flow8 = new Flow();
        flow8.FlowCountId = 8;
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT_CENTER);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);
        level.AddFlow(flow7);
        level.AddFlow(flow8);

        m_aLevels.Add(level);
    }

    static void InitLevel9()
    {
        // Flow 0 is a single three-part entry, and later flows mix three-part, two-part and single
        // values. Flow 3 is the longest at eight entries, with CENTER runs broken by
        // CENTER_LEFT_RIGHT.
        Level level = new Level("level_9", 40f, 50f, 1.01f);

        Flow flow0 = new Flow();
        flow0.FlowCountId = 0;
        flow0.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);


        Flow flow1 = new Flow();
        flow1.FlowCountId = 1;
        flow1.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow1.PathOwner.Add(BLOCKTYPE.BT_RIGHT_CENTER_LEFT);


        Flow flow2 = new Flow();
        flow2.FlowCountId = 2;
        flow2.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow2.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);

        Flow flow3 = new Flow();
        flow3.FlowCountId = 3;
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow3.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);

        Flow flow4 = new Flow();
        flow4.FlowCountId = 4;
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow4.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);
        flow4.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT);

        Flow flow5 = new Flow();
        flow5.FlowCountId = 5;
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_RIGHT_LEFT);
        flow5.PathOwner.Add(BLOCKTYPE.BT_CENTER);

        Flow flow6 = new Flow();
        flow6.FlowCountId = 6;
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_RIGHT_CENTER_LEFT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow6.PathOwner.Add(BLOCKTYPE.BT_CENTER);


        Flow flow7 = new Flow();
        flow7.FlowCountId = 7;
        flow7.PathOwner.Add(BLOCKTYPE.BT_LEFT_RIGHT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER);
        flow7.PathOwner.Add(BLOCKTYPE.BT_CENTER_LEFT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow7.PathOwner.Add(BLOCKTYPE.BT_RIGHT);


        Flow flow8 = new Flow();
        flow8.FlowCountId = 8;
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT_CENTER_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_RIGHT_CENTER_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT);
        flow8.PathOwner.Add(BLOCKTYPE.BT_LEFT_CENTER_RIGHT);

        level.AddFlow(flow0);
        level.AddFlow(flow1);
        level.AddFlow(flow2);
        level.AddFlow(flow3);
        level.AddFlow(flow4);
        level.AddFlow(flow5);
        level.AddFlow(flow6);
        level.AddFlow(flow7);
        level.AddFlow(flow8);

        // Appended right after InitLevel8's level, so after one Init this level is at index 9.
        m_aLevels.Add(level);
    }
    #endregion
}
