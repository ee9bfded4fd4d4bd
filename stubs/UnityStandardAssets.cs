// Stand-in for the Unity engine: names Unity's Standard Assets package, of which the game calls nothing.
namespace UnityStandardAssets.Characters.FirstPerson { }
