namespace Vallera.DalmeRio
{
    /// <summary>
    /// Each method returns whether the grouping operation was carried out.
    /// </summary>
    public interface IGroupEditing
    {
        /// <summary>
        /// 群組
        /// </summary>
        bool Group();

        /// <summary>
        /// 解除 Groug
        /// </summary>
        bool Ungroup();
    }
}
