/*
 * Drives AgentComponent_MessageHelper from the command line. One handler of each arity from zero
 * to four is subscribed under the first argument's name. The remaining arguments are then
 * broadcast three times: before any removal, after the two-argument handler is removed by its
 * code, and after OnDestroy.
 */
using System;
using System.Linq;
using MessageHelperAdapter.AgentSystemExtension;

/// <summary>
/// Does the script host's part for one script: message name first, then the arguments to broadcast.
/// </summary>
internal static class Program
{
    private static void Main(string[] args)
    {
        var messageName = args.Length > 0 ? args[0] : string.Empty;
        // The remaining string arguments become an object array, to match the broadcast's params
        // parameter.
        var invokeParams = args.Skip(1).ToArray<object>();
        var component = new AgentComponent_MessageHelper();

        component.AddListener_0(messageName, () => Show(0));
        component.AddListener_1(messageName, a => Show(1, a));
        var code = component.AddListener_2(messageName, (a, b) => Show(2, a, b));
        component.AddListener_3(messageName, (a, b, c) => Show(3, a, b, c));
        component.AddListener_4(messageName, (a, b, c, d) => Show(4, a, b, c, d));
        Console.WriteLine("code of the two-argument handler: " + code);

        Console.WriteLine("broadcast:");
        component.BroadcastMsg(messageName, invokeParams);

        component.RemoveListener(messageName, code);
        Console.WriteLine("broadcast after RemoveListener:");
        component.BroadcastMsg(messageName, invokeParams);

        component.OnDestroy();
        Console.WriteLine("broadcast after OnDestroy:");
        component.BroadcastMsg(messageName, invokeParams);
    }

    /// <summary>
    /// 打印一个监听收到的参数
    /// </summary>
    private static void Show(int arity, params object[] received)
    {
        // string.Join would print a null argument as blank, so null is written out as the word.
        Console.WriteLine("  handler " + arity + " heard: " + string.Join(", ", received.Select(a => a ?? "null")));
    }
}
