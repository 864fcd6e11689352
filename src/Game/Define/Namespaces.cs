namespace GameFramework
{
}

namespace Games.GlobeDefine
{
}
