// Stand-in for namespaces that src/ imports and never uses (PlayMaker, MovementEffects, UI_tween,
// CircularMenu, ES2Internal, CodeStage.AntiCheat.Storage and .Examples, UnityEngine.Networking,
// GameCenter, Facebook's MiniJSON, Play Games' saved games): each holds one empty type, so that it exists.
namespace HutongGames.PlayMaker { internal class Namespace { } }
namespace MovementEffects { internal class Namespace { } }
namespace UI_tween { internal class Namespace { } }
namespace CircularMenu { internal class Namespace { } }
namespace ES2Internal { internal class Namespace { } }
namespace CodeStage.AntiCheat.Storage { internal class Namespace { } }
namespace CodeStage.AntiCheat.Examples { internal class Namespace { } }
namespace UnityEngine.Networking { internal class Namespace { } }
namespace UnityEngine.SocialPlatforms.GameCenter { internal class Namespace { } }
namespace Facebook.MiniJSON { internal class Namespace { } }
namespace GooglePlayGames.BasicApi.SavedGame { internal class Namespace { } }
