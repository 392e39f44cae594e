/*
 * Defines three kinds of placeable map thing: shops, exits and animated decorations. Each extends
 * ThingDefinition and serializes by calling the base WriteXml, adding its own attributes and then
 * closing the element.
 */
using System.Xml;

namespace Renrorio.MapData
{
    public class ShopDefinition : ThingDefinition
    {
        /// <summary>
        /// Starts with an empty tile index instead of any tile set by the base type.
        /// </summary>
        public ShopDefinition()
        {
            TileIndex = TileIndex.Empty;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Shops add no attributes of their own, so the element is closed straight after the
            // base output.
            writer.WriteEndElement();
        }

    }

    public class ExitDefinition : ThingDefinition
    {
        /// <summary>
        /// Name of the floor this exit leads to, written as is into the ExitToFloorName attribute.
        /// </summary>
        public string ExitToFloorName;

        public ExitDefinition()
        {
            TileIndex = TileIndex.Empty;
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Attributes must come after the base call and before WriteEndElement, so they land on
            // the element that is still open.
            writer.WriteAttributeString("ExitToFloorName", ExitToFloorName);

            writer.WriteEndElement();
        }
    }

    public class DecorationDefinition : ThingDefinition
    {
        /// <summary>
        /// Number of animation frames, defaulting to 2 and written as a decimal string.
        /// </summary>
        public int Frames = 2;
        public AnimationSpeeds AnimationSpeed = AnimationSpeeds.Normal;

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteAttributeString("Frames", Frames.ToString());
            // Written as the enum member name, for example "Normal", not as its number.
            writer.WriteAttributeString("AnimationSpeed", AnimationSpeed.ToString());

            writer.WriteEndElement();
        }

        /// <summary>
        /// Copies Frames, AnimationSpeed, GridPosition and TileIndex into a new instance; other
        /// inherited state keeps the new object's defaults.
        /// </summary>
        public object Clone()
        {
            var newDef = new DecorationDefinition();
            newDef.Frames = this.Frames;
            newDef.AnimationSpeed = this.AnimationSpeed;
            newDef.GridPosition = this.GridPosition;
            newDef.TileIndex = this.TileIndex;

            return newDef;
        }
    }
}
