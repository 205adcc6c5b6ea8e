namespace Vallera.DalmeRio.Device.Matsushita
{
    using System.Collections;
    using System.Data;

    /// <summary>
    /// Matsushita FP series. Its description file names this part's relay and register memory
    /// devices (word number plus one hex bit digit, e.g. X12A); there is no address dialog, so
    /// ShowDialog keeps the base behaviour (Cancel).
    /// </summary>
    public class Matsushita_FP : AbstractController
    {
        public Matsushita_FP(int id, string company, string modelName, string file)
            : base(id, company, modelName, file)
        {
        }

        public override void BuildBestCommunication(ArrayList list, DataTable table)
        {
            Communication communication = new Communication();
            communication.BuildBestCommunication(list, table);
        }
    }
}
