/*
 * Queues a run of conversation rows from the event table for the message window, and provides
 * per-chapter debug scripts that jump to a chosen event. Each debug script builds its target event
 * name in _Start from arg_a and usually arg_b. Some also set a flag from arg_c and arg_d.
 * EndEventProcess later hands the stored name to SetAfterScript, so the debugEvent field carries
 * state from the first call to the second.
 */
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// ////////////////////////会話
/// </summary>
public class Dear_Common : ScriptBase
{   
    public Dear_Common(){}

    public override void SetEvenTable(int index)
    {
        // The talk wait type is set first, before any message data is queued.
        SetWaitFlag(SB_WaitType.talk);

        int no = index;
        DBaccessor.EVENTTABLEDEAR data = g_db.EventTableDear[no];
        // Rows from index onward are queued until one has eventEnd equal to 1; that terminating
        // row is read but never queued. For example, with index 5 and row 7 the first with
        // eventEnd 1, rows 5 and 6 are queued.
        while (data.eventEnd != 1)
        {
            ////////////各種パラメータをセットして通過///////////
            SetWindowMessageData(  data.nametype,
                                   data.msgCharacter,
                                   data.msgFile,
                                   data.wait,
                                   data.se,
                                   data.bgm,
                                   data.character[0].id,
                                   data.character[0].face, 
                                   data.character[0].motion, 
                                   data.character[0].effect, 
                                   data.character[1].id,
                                   data.character[1].face, 
                                   data.character[1].motion, 
                                   data.character[1].effect);
            no++;
            data = g_db.EventTableDear[no];
        }
        // Called once, after the loop has queued the whole run.
        OpenMessageWindow();
    }
}
public class Debug_CH00 : ScriptBase
{
    /// <summary>
    /// Target event name, built in _Start and read later by EndEventProcess.
    /// </summary>
    string debugEvent = string.Empty;

    public Debug_CH00(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a; 
        int subNumber = base.arg_b;

        // arg_a is zero-padded to three digits and a nonzero arg_b adds a suffix: arg_a 7 with
        // arg_b 2 gives CH00_007_2, with arg_b 0 just CH00_007.
        debugEvent = "CH00_" + eventNumber.ToString("000");
        if (subNumber != 0) { debugEvent = debugEvent + "_" + subNumber.ToString("0"); }

        ///////////ZYOGENフラグ設定////////////////////////
        if (base.arg_c != 0)
        {
            // A zero arg_c skips this; otherwise flag arg_c is set to arg_d here in _Start, ahead
            // of the chain requested in EndEventProcess.
            EventManager.GetInstance().SetFlagValue(base.arg_c, base.arg_d);
        }
        // Fully qualified because System.Diagnostics is also imported, and its Debug class would
        // make a bare Debug ambiguous.
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        // Chains to the event named in _Start when this script ends.
        SetAfterScript(debugEvent);
    }
}

public class Debug_CH01 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_CH01(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a; 
        int subNumber = base.arg_b;
        // Same naming and flag rules as Debug_CH00, with the CH01 prefix.
        debugEvent = "CH01_" + eventNumber.ToString("000");
        if (subNumber != 0) { debugEvent = debugEvent + "_" + subNumber.ToString("0"); }

        if (base.arg_c != 0)
        {
            EventManager.GetInstance().SetFlagValue(base.arg_c, base.arg_d);
        }
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}
public class Debug_CH02 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_CH02(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a;
        int subNumber = base.arg_b;

        debugEvent = "CH02_" + eventNumber.ToString("000");
        if (subNumber != 0)
        {
            // Since arg_b 0 means no suffix, arg_b 10 is how a _0 suffix is requested: arg_a 3
            // with arg_b 10 gives CH02_003_0. This chapter never sets a flag.
            if (subNumber == 10) { debugEvent = debugEvent + "_0"; }
            else { debugEvent = debugEvent + "_" + subNumber.ToString("0"); }
        }
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}
public class Debug_CH03 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_CH03(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a; 
        int subNumber = base.arg_b;
        // Same naming as Debug_CH00, but arg_c and arg_d are ignored, so no flag is set.
        debugEvent = "CH03_" + eventNumber.ToString("000");
        if (subNumber != 0) { debugEvent = debugEvent + "_" + subNumber.ToString("0"); }

        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}
public class Debug_CH04 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_CH04(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a;
        // Only arg_a is used, so no suffix is possible: arg_a 12 gives CH04_012.
        debugEvent = "CH04_" + eventNumber.ToString("000");
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}
public class Debug_CH05 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_CH05(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a; 
        int subNumber = base.arg_b;
        debugEvent = "CH05_" + eventNumber.ToString("000");
        // Same naming as Debug_CH00 without the flag step.
        if (subNumber != 0) { debugEvent = debugEvent + "_" + subNumber.ToString("0"); }

        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}
public class Debug_CH06 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_CH06(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a;
        // Like Debug_CH04, only arg_a picks the event.
        debugEvent = "CH06_" + eventNumber.ToString("000");
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}
