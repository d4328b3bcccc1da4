/*
 * Gives Lua, through the CustomLuaClass attribute, an instance wrapper whose methods each pass
 * their arguments unchanged to the matching static BuglyAgent method.
 */
using SLua;

namespace Funny.Log
{
    [CustomLuaClass]
    public class Log
    {
        public Log()
        {

        }

        public void InitWithAppId( string appId)
        {
            BuglyAgent.InitWithAppId(appId);
        }

        public void ConfigDefault(string channel, string version, string user, long delay)
        {
            BuglyAgent.ConfigDefault(channel, version, user, delay);
        }

        public void ConfigAutoQuitApplication(bool enable)
        {
            BuglyAgent.ConfigAutoQuitApplication(enable);
        }

        public void EnableExceptionHandler()
        {
            BuglyAgent.EnableExceptionHandler();
        }
    }
}
