using System;
using System.Collections.Generic;

/// <summary>
/// 消息回调, 不带参数
/// </summary>
public delegate void MessageHandler();

/// <summary>
/// 消息回调, 带1参数
/// </summary>
public delegate void MessageHandler<T1>(T1 arg1);

/// <summary>
/// 消息回调, 带2参数
/// </summary>
public delegate void MessageHandler<T1, T2>(T1 arg1, T2 arg2);

/// <summary>
/// 消息回调, 带3参数
/// </summary>
public delegate void MessageHandler<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);

/// <summary>
/// 消息回调, 带4参数
/// </summary>
public delegate void MessageHandler<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);

/// <summary>
/// The game's message centre: handlers subscribed per message name, in the order they came,
/// called by BroadcastMsg.
/// </summary>
public static class MessageHelper
{
    /// <summary>
    /// 每个消息名的监听, 按注册顺序
    /// </summary>
    private static Dictionary<string, List<Delegate>> dicListeners = new Dictionary<string, List<Delegate>>();

    /// <summary>
    /// 注册消息
    /// </summary>
    /// <param name="messageName"></param>
    /// <param name="handler"></param>
    public static void AddListener(string messageName, Delegate handler)
    {
        // The same delegate added twice is called twice and takes two removals.
        if (!dicListeners.ContainsKey(messageName))
        {
            dicListeners[messageName] = new List<Delegate>();
        }

        dicListeners[messageName].Add(handler);
    }

    /// <summary>
    /// 移除一个相等的监听
    /// </summary>
    /// <param name="messageName"></param>
    /// <param name="handler"></param>
    public static void RemoveMsgListener(string messageName, Delegate handler)
    {
        // One that is not subscribed changes nothing.
        if (dicListeners.ContainsKey(messageName))
        {
            dicListeners[messageName].Remove(handler);
        }
    }

    /// <summary>
    /// 通知消息
    /// </summary>
    /// <param name="messageName"></param>
    /// <param name="invokeParams"></param>
    public static void BroadcastMsg(string messageName, params object[] invokeParams)
    {
        if (!dicListeners.ContainsKey(messageName))
        {
            return;
        }

        // The handlers subscribed when the broadcast starts are called; one with N parameters gets
        // the first N arguments, null for each one missing.
        foreach (var handler in dicListeners[messageName].ToArray())
        {
            var args = new object[handler.GetType().GetMethod("Invoke").GetParameters().Length];
            Array.Copy(invokeParams, args, Math.Min(args.Length, invokeParams.Length));
            handler.DynamicInvoke(args);
        }
    }
}
