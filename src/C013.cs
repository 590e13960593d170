/*
 * Debug scripts that each jump straight to one event of a fixed group, chosen by arg_a alone. In
 * each class, _Start builds the name from the group prefix and arg_a padded to three digits,
 * stores it in debugEvent and logs it. EndEventProcess then passes the stored name to
 * SetAfterScript, so the name has to be built in _Start before the chain is requested. No flag is
 * set, and arg_b through arg_d are ignored.
 */
using System.Diagnostics;
using UnityEngine;

public class Debug_Dear_C013 : ScriptBase
{
    /// <summary>
    /// Holds the name between _Start and EndEventProcess.
    /// </summary>
    string debugEvent = string.Empty;

    public Debug_Dear_C013(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a;

        // arg_a 5 gives C013_005; values of 1000 or more print all their digits, as in C013_1234.
        debugEvent= "C013_" + eventNumber.ToString("000");
        // Qualified to avoid a clash with System.Diagnostics.Debug, imported above.
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        // Chains to the event named in _Start.
        SetAfterScript(debugEvent);
    }

}
public class Debug_Dear_C014 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_Dear_C014(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a;
        // Same pattern as Debug_Dear_C013 with the C014 prefix.
        debugEvent = "C014_" + eventNumber.ToString("000");
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }

}


public class Debug_Dear_C100 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_Dear_C100(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a;
        // Same pattern again; only the prefix differs between these classes.
        debugEvent = "C100_" + eventNumber.ToString("000");
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}

public class Debug_Dear_C101 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_Dear_C101(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a;
        debugEvent = "C101_" + eventNumber.ToString("000");
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}


public class Debug_Dear_C104 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_Dear_C104(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a;
        debugEvent = "C104_" + eventNumber.ToString("000");
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}
public class Debug_Dear_C106 : ScriptBase
{
    string debugEvent = string.Empty;

    public Debug_Dear_C106(){}

    protected override void _Start()
    {
        /////////////イベント番号取得///////////////////////
        int eventNumber = base.arg_a;
        debugEvent = "C106_" + eventNumber.ToString("000");
        UnityEngine.Debug.Log("### Debug_Start::" + debugEvent);
    }
    public override void EndEventProcess()
    {
        SetAfterScript(debugEvent);
    }
}
