/*
 * Declares the handler signatures for map editing events, and an interface that looks up the
 * script definition for a gate group.
 */
namespace Renrorio.MapData
{
    public delegate void CollisionEventHandler(object sender, CollisionEventArgs e);

    public delegate void FloorEventHandler(object sender, FloorEventArgs e);

    public delegate void FloorNameEventHandler(string floorName);

    public delegate void TileSelectedEventHandler(object sender, TileSelectedEventArgs e);

    public delegate void ToggleCollisionEventHandler(object sender, bool showCollision);

    public interface IScriptDefinitionProvider
    {
        ScriptDefinition GetScript(GateGroups group);
    }
}
