global using Shark;
global using Games.LogicObj;
global using UIBase = UnityEngine.GameObject;
global using GCGame;
