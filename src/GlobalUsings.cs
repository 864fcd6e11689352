global using Shark;
global using Games.LogicObj;
