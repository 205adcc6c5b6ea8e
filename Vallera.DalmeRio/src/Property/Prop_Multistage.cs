/*
 * Stores the multistage settings (state count, cycling flag and state order) and persists them in
 * the project stream. The stream order is a version value, StateCount, UseCyclle, then StateOrder
 * as an int. This differs from the declaration order, so load and save must be changed together.
 */
namespace Vallera.DalmeRio.Property
{
    using Vallera.DalmeRio;
	
	public class Prop_Multistage : IPersistentObject
	{
        //===============================================
        // Fields
        public bool UseCyclle = false;
        /// <summary>
        /// These defaults hold until a stream is loaded: two states, no cycling, Next order.
        /// </summary>
        public int StateCount = 2;
        public StateOrder StateOrder = StateOrder.Next;

        //===============================================
        // Constructors
        public Prop_Multistage(){ }

        #region IPersistentObject Members

        public void LoadFromStream(Vallera.DalmeRio.PersistentReader reader, PersistentArgs args)
        {
            int ver = reader.ReadInt32();
            StateCount = reader.ReadInt32();
            UseCyclle = reader.ReadBoolean();
            StateOrder = (StateOrder)reader.ReadInt32();
        }

        public void SaveToStream(Vallera.DalmeRio.PersistentWriter writer, PersistentArgs args)
        {
            writer.Write(2000);
            writer.Write(StateCount);
            writer.Write(UseCyclle);
            writer.Write((int)StateOrder);
        }

        #endregion
    }
}
