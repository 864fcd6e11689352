/*
 * Groups game-wide enums: scene ids, object animation states, fake-object kinds and damage-board
 * kinds, plus the top-left red-point kinds.
 */
namespace Games.GlobeDefine
{
    public class GameDefine_Globe
    {
        public enum SCENE_DEFINE
        {
            /// <summary>
            /// Starts at 1, so no scene takes the value 0.
            /// </summary>
            SCENE_LOADINGSCENE = 1,
        }

        public enum OBJ_ANIMSTATE
        {
            State_Chat,
        }

        public enum EFakeObjType
        {
            MainPlayer,
        }

        public enum DAMAGEBOARD_TYPE
        {
            KINGMOBAI_FLOWER,
            KINGMOBAI_BOMB,
        }
    }

    // the red points of the main screen's top-left buttons
    public enum ETopLeftRedPointType
    {
        Type_DestinyUI,
        Type_ShenWangDianHunt,
    }
}
