/*
 * Keeps a set of numeric settings in public fields and moves them through two separate paths.
 * SaveToStream and LoadFromStream write and read the fields as an unnamed binary record, where
 * position alone identifies each value. GetObjectData and the protected constructor store them as
 * named entries for .NET runtime serialization. Adding a field means changing both pairs, and in
 * the binary pair the write and the read must sit at the same position.
 */
using System;
using System.Runtime.Serialization;

namespace Vallera.DalmeRio.Component
{
    [Serializable]
    public class Prop_Numeric:IPersistentObject,ISerializable
	{

        
        public NumericOperateMode TypeChoice;
        public NumericDisplayType DisplayType;
        /// <summary>
        /// These initializers run before the deserialization constructor body too, so a stream that
        /// lacks an entry leaves, for example, NumericLength at 4 and BaseValue at 0.
        /// </summary>
        public Int32 NumericLength = 4;
       
        public Int32 DotSite = 0;
        public bool FillZero = false;
        public bool IsUse = false;

        /// <summary>
        /// 自動增值
        /// </summary>
        public decimal Increase;

        /// <summary>
        /// 寫死的初始值來源
        /// </summary>
        public decimal BaseValue = 0;

        /// <summary>
        /// 顯示星號登錄狀態
        /// </summary>
        public bool UseStarShow = false;

        public Prop_Numeric()
		{
        }
	

        // Deserialization constructor.
        protected Prop_Numeric(SerializationInfo info, StreamingContext context)
		{

            // Entries are matched by name rather than read by position, so their order in the
            // stream does not matter and any name not listed below is skipped.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                switch (entry.Name)
                {
                    case "TypeChoice":
                        // Each cast unboxes the stored object, so the entry must hold a value of
                        // the field's type. A different type, such as an Int64 stored under
                        // NumericLength, throws InvalidCastException.
                        this.TypeChoice = (NumericOperateMode)enumerator.Current.Value;
                        break;
                    case "DisplayType":
                        this.DisplayType = (NumericDisplayType)enumerator.Value;
                        break;
                    case "NumericLength":
                        this.NumericLength = (Int32)enumerator.Value;
                        break;
                    case "DotSite":
                        this.DotSite = (Int32)enumerator.Value;
                        break;
                    case "FillZero":
                        this.FillZero = (bool)enumerator.Value;
                        break;
                    
                    case "IsUse":  
                        this.IsUse = (bool)enumerator.Value;
                        break;
                   

                    case "Increase":
                        this.Increase = (decimal)enumerator.Value;
                        break;
                    case "BaseValue":
                        this.BaseValue = (decimal)enumerator.Value;
                        break;
                    case "UseStarShow":  
                        this.UseStarShow = (bool)enumerator.Value;
                        break;
                    
                }

            }
		
        }

        public void LoadFromStream(PersistentReader reader, PersistentArgs args)
        {
            // The leading Int32 is the header that SaveToStream writes as 2000. Reading it moves
            // the reader to TypeChoice, and the fields then follow in exactly the save order.
            Int32 iSize = reader.ReadInt32();
            TypeChoice = (NumericOperateMode)reader.ReadInt32();
            DisplayType = (NumericDisplayType)reader.ReadInt32();
            NumericLength = reader.ReadInt32();
            DotSite = reader.ReadInt32();
            FillZero = reader.ReadBoolean();
            IsUse = reader.ReadBoolean();
            Increase = reader.ReadDecimal();
            BaseValue = reader.ReadDecimal();
            UseStarShow = reader.ReadBoolean();
        }

        public void SaveToStream(PersistentWriter writer, PersistentArgs args)
        {
            // Every record starts with the constant 2000 whatever its content, matching the header
            // LoadFromStream reads first. The enums are written as their Int32 values and cast
            // back on load.
            writer.Write(2000);//當前 大小
            writer.Write((Int32)(TypeChoice));//Document.NumericOperateMode
            writer.Write((Int32)(DisplayType));//Document.NumericDisplayType
            writer.Write(NumericLength);
            writer.Write(DotSite);
            writer.Write(FillZero);

            writer.Write(IsUse);

            writer.Write(Increase);
            writer.Write(BaseValue);
            writer.Write(UseStarShow);
           
        }

        /// <summary>
        /// Each name given to AddValue must match a case label in the deserialization constructor
        /// character for character. Otherwise the value is dropped on load and the field keeps its
        /// initializer.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("TypeChoice", this.TypeChoice);
            info.AddValue("DisplayType", this.DisplayType);
            info.AddValue("NumericLength", this.NumericLength);
            info.AddValue("DotSite", this.DotSite);
            info.AddValue("FillZero", this.FillZero);
            info.AddValue("IsUse", this.IsUse);

            info.AddValue("Increase", this.Increase);
            info.AddValue("BaseValue", this.BaseValue);
            info.AddValue("UseStarShow", this.UseStarShow);
        }


		
    }
}
