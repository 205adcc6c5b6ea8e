using System.Collections;
using System.Data;

namespace Vallera.DalmeRio.Device.Keyence
{
    /// <summary>
    /// Keyence KV series: relays are channel plus a two-digit bit (e.g. R00100), the other devices
    /// plain numbers. There is no address dialog, so ShowDialog keeps the base behaviour (Cancel).
    /// </summary>
    public class Keyence_KV : AbstractController
    {
        public Keyence_KV(int id, string company, string modelName, string file)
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
