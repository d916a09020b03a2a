// Stand-in for VoxelBusters' native plug-ins (outside code): the game imports the namespace
// and calls nothing in it. A namespace exists for a referencing project only through a type.
namespace VoxelBusters.NativePlugins
{
	class Placeholder
	{
	}
}
