namespace GameFramework
{
}

namespace Games.GameModule
{
}

namespace Games.MissionModule
{
}

namespace Games.SkyBoxModule
{
}

namespace Language
{
}

namespace Shark.Loader
{
}

namespace CProtocol.LoginRelated
{
}

namespace Lidgren.Network
{
}

namespace XGame.ConfigManager
{
}

namespace XGameClient
{
}

namespace FunctionSystem
{
}

namespace Games.Mission
{
}

namespace GfxModule
{
}

namespace DG.Tweening
{
}

namespace UnityEngine.EventSystems
{
}

namespace Framework.DataStatistics
{
}

namespace Games.Seven
{
}

namespace CustomLitJson
{
}

namespace GCGame.Table
{
}

namespace SharkCommonConfig
{
}

namespace Games.Effect
{
}

namespace Games.ModuleBridge
{
}

namespace Games.Pet
{
}
