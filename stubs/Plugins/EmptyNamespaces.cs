// Stand-ins for namespaces the game imports with `using` but takes nothing from (DOTween, LeanTween, ootii Messages,
// the Facebook SDK, two helper libraries, GameSparks' roots, Unity's Networking and Analytics): empty, so the
// directives resolve.
namespace DG.Tweening { }
namespace DentedPixel { }
namespace com.ootii.Messages { }
namespace Facebook.Unity { }
namespace Extensions { }
namespace Common { }
namespace GameSparks { }
namespace GameSparks.Api { }
namespace UnityEngine.Networking { }
namespace UnityEngine.Analytics { }
