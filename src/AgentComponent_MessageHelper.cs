/*
 * Lets Lua scripts subscribe to, unsubscribe from and broadcast named messages through
 * MessageHelper, with all methods marked as Lua-accessible. Each AddListener variant registers a
 * callback with MessageHelper, records it in dicDelegates under its message name, and returns the
 * callback's hash code as a string token. RemoveListener takes a name and that token and
 * unregisters the first matching delegate. OnDestroy unregisters every recorded delegate and then
 * empties dicDelegates, so the cache must reflect each registration for cleanup to work.
 */
using AgentAttributeInCSharp; //必须引用的命名空间
using System;
using System.Collections.Generic;
using UnityEngine;

/*
 *
 * 当前脚本为自动生成, 不要修改
 * 如果有新方法没有暴露 请到 ClassName_In_C#(类名根据实际情况调整).cs 中修改

 * 源脚本路径 
 * C:/GitData/Processor/Source/Framework/MessageHelper/MessageHelper.cs
 * 源脚本md5 C9CD1F9C09666F5E4D5466C78F203795
*/ 
 
namespace MessageHelperAdapter.AgentSystemExtension
{
    internal class AgentComponent_MessageHelper : AgentSystem.AgentComponentBase
    {

        /// <summary>
        /// 记录已注册的消息
        /// </summary>
        private Dictionary<string,List<Delegate>> dicDelegates = new Dictionary<string, List<Delegate>>();


        /// <summary>
        /// 缓存注册的方法
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="delegate"></param>
        private void AddMsgToDic(string messageName,Delegate @delegate)
        {
            // An empty or null name is not recorded, so nothing is stored that OnDestroy would
            // later try to remove.
            if (string.IsNullOrEmpty(messageName))
            {
                return;
            }

            // A list is created on the first registration of a name. Registering the same delegate
            // twice adds two entries, each removed separately.
            if (!dicDelegates.ContainsKey(messageName))
            {
                dicDelegates[messageName] = new List<Delegate>();
            }

            dicDelegates[messageName].Add(@delegate);
        }


        /// <summary>
        /// 移除消息监听
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="callbackCode"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN_LUA_ACCESS, FuncNetPro = default(FUNCNETPRO))]
        public void RemoveListener(string messageName, string callbackCode)
        {
            // Both the name and the token must be non-empty; otherwise an error is logged and
            // nothing is removed.
            if (string.IsNullOrEmpty(messageName) || string.IsNullOrEmpty(callbackCode))
            {
                Debug.LogError("RemoveListener 参数错误，入参有空字符串");
                return;
            }

            // A name with no recorded listeners is ignored without any log.
            if (dicDelegates.ContainsKey(messageName))
            {
                var _list = dicDelegates[messageName];
                int _removeIndex = -1;
                foreach (var item in _list)
                {
                    // The token is compared as text: a callback whose hash code is 12345 was
                    // handed out as "12345" by AddListener. The first match in registration order
                    // wins.
                    if (item.GetHashCode().ToString().Equals(callbackCode))
                    {
                        //找到监听消息
                         _removeIndex = _list.IndexOf(item);
                        // The loop stops at the match, and the removal happens after the loop
                        // because changing a List while enumerating it throws.
                        break;
                    }
                }

                if (_removeIndex>=0)
                {
                    //移除
                    var currentDel = _list[_removeIndex];
                    // The delegate is unregistered from MessageHelper and then dropped from the
                    // cache. An emptied list stays in the dictionary under its name.
                    MessageHelper.RemoveMsgListener(messageName, currentDel);
                    _list.RemoveAt(_removeIndex);
                }


            }
        }

        /// <summary>
        /// 注册消息,可以带参数
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="callback"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN_LUA_ACCESS, FuncNetPro = default(FUNCNETPRO))]
        public string AddListener_4(string messageName, MessageHandler<object,object,object,object> callback)
        {
            // An empty name registers nothing and returns an empty token; passing that token to
            // RemoveListener only logs an error.
            if (string.IsNullOrEmpty(messageName))
            {
                return string.Empty;
            }

            // Registering with MessageHelper and recording in the cache go together, so that
            // OnDestroy and RemoveListener can undo the registration.
            MessageHelper.AddListener(messageName, callback);
            AddMsgToDic(messageName, callback);

            // The returned string is the token that RemoveListener expects.
            return callback.GetHashCode().ToString();
        }


        /// <summary>
        /// 注册消息,可以带参数
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="callback"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN_LUA_ACCESS, FuncNetPro = default(FUNCNETPRO))]
        public string AddListener_3(string messageName, MessageHandler<object,object,object> callback)
        {
            // Same flow as AddListener_4, but for a callback with three parameters.
            if (string.IsNullOrEmpty(messageName))
            {
                return string.Empty;
            }

            MessageHelper.AddListener(messageName, callback);
            AddMsgToDic(messageName, callback);

            return callback.GetHashCode().ToString();
        }


        /// <summary>
        /// 注册消息,可以带2参数
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="callback"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN_LUA_ACCESS, FuncNetPro = default(FUNCNETPRO))]
        public string AddListener_2(string messageName, MessageHandler<object,object> callback)
        {
            // Same flow, for a callback with two parameters.
            if (string.IsNullOrEmpty(messageName))
            {
                return string.Empty;
            }

            MessageHelper.AddListener(messageName, callback);
            AddMsgToDic(messageName, callback);

            return callback.GetHashCode().ToString();
        }

        /// <summary>
        /// 注册消息,可以带1参数
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="callback"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN_LUA_ACCESS, FuncNetPro = default(FUNCNETPRO))]
        public string AddListener_1(string messageName, MessageHandler<object> callback)
        {
            // Same flow, for a callback with one parameter.
            if (string.IsNullOrEmpty(messageName))
            {
                return string.Empty;
            }

            MessageHelper.AddListener(messageName, callback);
            AddMsgToDic(messageName, callback);

            return callback.GetHashCode().ToString();
        }


        /// <summary>
        /// 注册消息,不带参数
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="callback"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN_LUA_ACCESS, FuncNetPro = default(FUNCNETPRO))]
        public string AddListener_0(string messageName, MessageHandler callback)
        {
            // Same flow, for a callback with no parameters.
            if (string.IsNullOrEmpty(messageName))
            {
                return string.Empty;
            }

            MessageHelper.AddListener(messageName, callback);
            AddMsgToDic(messageName, callback);

            return callback.GetHashCode().ToString();
        }




        /// <summary>
        /// 通知消息.可以带参数
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="invokeParams"></param>
        [AgentAttriInFunction(LuaAccess = LUAACCESSTYPE.CAN_LUA_ACCESS, FuncNetPro = default(FUNCNETPRO))]
        public void BroadcastMsg(string messageName, params object[] invokeParams)
        {
            // An empty name logs an error and sends nothing.
            if (string.IsNullOrEmpty(messageName))
            {
                Debug.LogError("BroadcastMsg MessageName is Null");
                return;
            }

            // The params array is passed on whole, so any number of arguments reaches
            // MessageHelper as one array.
            MessageHelper.BroadcastMsg(messageName, invokeParams);


        }
   
        /// <summary>
        /// 释放时移除监听,防止游戏保留一个lua状态运行导致再创建消息重复注册
        /// </summary>
        public override void OnDestroy()
        {
            // The base cleanup runs before the listeners are removed.
            base.OnDestroy();
            // 自动移除监听

            // 循环所有监听消息移除监听方法
            foreach (var item in dicDelegates)
            {
                var delegateList =item.Value;
                foreach (var func in delegateList)
                {
                    // Each cached delegate is unregistered under the name it was registered with,
                    // including duplicates.
                    MessageHelper.RemoveMsgListener(item.Key, func);
                }

            }

            // Clearing happens only after both loops finish, since clearing during enumeration
            // throws. A second OnDestroy call then finds nothing to remove.
            dicDelegates.Clear();

        }
    }
}
