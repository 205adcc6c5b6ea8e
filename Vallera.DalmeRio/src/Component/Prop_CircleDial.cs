namespace Vallera.DalmeRio.Component
{
    using Vallera.DalmeRio;
    using Vallera.DalmeRio.Property;
    using System;
    using System.Drawing;

    
    /// <summary>
    /// Class Prop_CircleDial dial properties.
    /// </summary>
    [Serializable]
    public class Prop_CircleDial : IPersistentObject
    {
        /// <summary>
        /// read tag
        /// </summary>
        public Prop_Tag Read = new Prop_Tag((SupportDataTypes)255);
        /// <summary>
        /// Start Angle
        /// </summary>
        public int StartAngle;
        /// <summary>
        /// Pointer Color
        /// </summary>
        public Color NeedleColor = Color.Black;
        /// <summary>
        /// Dial MeterDirection
        /// </summary>
        public Directions MeterDirection = Directions.Up;
        /// <summary>
        /// Dial ScaleColor
        /// </summary>
        public Color ScaleColor = Color.White;
        /// <summary>
        /// main scale
        /// </summary>
        public int MainScale = 4;
        /// <summary>
        /// deputy scale
        /// </summary>
        public int DeputyScale = 3;
        /// <summary>
        /// Slant Angle
        /// </summary>
        public int SlantAngle = 180;
        /// <summary>
        /// Meter Style Index.
        /// </summary>
        public int MeterStyleIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="Prop_CircleDial"/> class.
        /// </summary>
        public Prop_CircleDial()
        {
        }

        /// <summary>
        /// Loads from stream.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="args">The arguments.</param>
        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {

            // The chunk head is read to keep the stream position but is not checked; every stream
            // is read as the layout written with tag 2000.
            int chunkHead = reader.ReadInt32();

            // Fields must be read in the same order SaveToStream writes them: tag ID, needle
            // colour, direction, scale colour, main and deputy scale, start angle, slant angle,
            // style index.
            this.Read.ID = reader.ReadGuid();
            this.NeedleColor = reader.ReadColor();
            this.MeterDirection = (Directions)reader.ReadInt32();
            this.ScaleColor = reader.ReadColor();
            this.MainScale = reader.ReadInt32();
            this.DeputyScale = reader.ReadInt32();
            this.StartAngle = reader.ReadInt32();
            this.SlantAngle = reader.ReadInt32();
            this.MeterStyleIndex = reader.ReadInt32();
        }

        /// <summary>
        /// Saves to stream.
        /// </summary>
        /// <param name="writer">The writer.</param>
        /// <param name="args">The arguments.</param>
        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Tag 2000 comes first; any change to the field order or count here must be made in
            // LoadFromStream as well.
            writer.Write(2000);

            writer.Write(this.Read.ID);
            writer.Write(this.NeedleColor);
            // The direction is stored as its integer value, so renumbering Directions would change
            // the meaning of saved files.
            writer.Write((int)this.MeterDirection);
            writer.Write(this.ScaleColor);
            writer.Write(this.MainScale);
            writer.Write(this.DeputyScale);
            writer.Write(this.StartAngle);
            writer.Write(this.SlantAngle);
            writer.Write(this.MeterStyleIndex);
         }
    }
}
