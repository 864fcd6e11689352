global using Shark;
global using Games.LogicObj;
global using GCGame;
