// Stand-in for the parts of the Google Play Games plug-in that src/GooglePlayGames names and
// nothing calls: bare declarations without members, and markers so that empty namespaces exist.

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus
	{
	}

	public interface OnStateLoadedListener
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch
	{
	}

	public class Invitation
	{
	}
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent
	{
	}
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public struct EndpointDetails
	{
	}
}

namespace GooglePlayGames.OurUtils
{
	// Marker only: gives the namespace a type so that `using GooglePlayGames.OurUtils;` resolves.
	internal class OurUtilsNamespaceMarker
	{
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	// Marker only: gives the namespace a type so that `using GooglePlayGames.Native.PInvoke;` resolves.
	internal class PInvokeNamespaceMarker
	{
	}
}

namespace ZKWCryptoPlayerPrefs
{
	// Marker only: gives the namespace a type so that `using ZKWCryptoPlayerPrefs;` resolves.
	internal class ZKWCryptoPlayerPrefsNamespaceMarker
	{
	}
}
