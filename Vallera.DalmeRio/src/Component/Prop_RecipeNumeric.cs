/*
 * Holds the numeric display settings of a recipe field. It persists them as a version integer
 * followed by ReadOnly, DataFormat, FillZeroFlage and NumericLength, and starts out read-only with
 * a length of 4.
 */
using Vallera.DalmeRio;
using Vallera.DalmeRio.Property;

namespace Vallera.DalmeRio.Component
{
    public class Prop_RecipeNumeric : IPersistentObject
    {
        //*************************************************************************
        // 數值顯示屬性常數(數值為blockD型態的)
        //*************************************************************************
        public NumericDisplayType DataFormat;
        //填0
        public bool FillZeroFlage = false;
        //唯讀
        public bool ReadOnly = true;
        //數值長度
        public int NumericLength = 4;

        public Prop_RecipeNumeric()
        {
        }

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // 版本
            reader.ReadInt32();
            // The version integer above is read only to move past it. The remaining reads must
            // stay in the same order that SaveToStream writes them.
            ReadOnly = reader.ReadBoolean();
            DataFormat = (NumericDisplayType)reader.ReadInt32();
            FillZeroFlage = reader.ReadBoolean();
            NumericLength = reader.ReadInt32();
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            const int V200 = 2000;

            writer.Write(V200);
            writer.Write(ReadOnly);
            // The enum is stored as its integer value and cast back on load.
            writer.Write((int)DataFormat);
            writer.Write(FillZeroFlage);
            writer.Write(NumericLength);
        }
    }
}
