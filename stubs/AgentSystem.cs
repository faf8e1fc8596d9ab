// Stand-in for the agent system of the game's script host, which binds Lua scripts to the methods
// marked CAN_LUA_ACCESS and is not rebuilt here: only the types and members this project uses.
using System;

namespace AgentAttributeInCSharp
{
    public enum LUAACCESSTYPE
    {
        CAN_LUA_ACCESS,
    }

    public enum FUNCNETPRO
    {
    }

    /// <summary>
    /// Marks a method for the script binding; nothing in this project reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AgentAttriInFunction : Attribute
    {
        public LUAACCESSTYPE LuaAccess { get; set; }

        public FUNCNETPRO FuncNetPro { get; set; }
    }
}

namespace AgentSystem
{
    /// <summary>
    /// Base of the components that the script host creates and destroys.
    /// </summary>
    public abstract class AgentComponentBase
    {
        public virtual void OnDestroy()
        {
        }
    }
}
