global using Shark;
