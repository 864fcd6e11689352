global using Shark;
global using Games.LogicObj;
global using TimeCheck = Shark.TimeCheckHelp;
global using UIBase = UnityEngine.GameObject;
global using GCGame;
