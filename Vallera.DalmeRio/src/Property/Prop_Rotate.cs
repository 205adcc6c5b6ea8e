/*
 * Serializable holder for a single integer rotation angle.
 */
namespace Vallera.DalmeRio.Property
{
    using System;

    [Serializable]
    public class Prop_Rotate
    {
        public int Angle;
    }


}
