// Namespaces that the scripts import but take no type from: one empty marker each.
namespace com.calnetix.hvc.videoController { internal class Marker { } }
namespace VRPlatform { internal class Marker { } }
namespace widevantage { internal class Marker { } }
namespace YoutubeLight { internal class Marker { } }
namespace UnityEngine.Playables { internal class Marker { } }
