// Stand-in for UnityEngine.Events, UnityEngine.SocialPlatforms and UnityEngine.UI: the types that
// src/SLua/LuaDelegation.cs names (UnityAction, the social interfaces) and the UI namespace it opens.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.SocialPlatforms
{
    public interface IAchievementDescription { }
    public interface IAchievement { }
    public interface IScore { }
    public interface IUserProfile { }
}

namespace UnityEngine.UI
{
    // No UI type is called; this only makes the namespace that LuaDelegation's using line names.
    internal static class Namespace { }
}
