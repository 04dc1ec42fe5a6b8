/*
 * Holds four string properties with no behaviour; values stay as text and are not parsed.
 */
using System.Net.NetworkInformation;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace GARRENIX
{
    public class DiyJoint
    {
        public string ModelCode { get; set; }
        public string Axis { get; set; }
        public string Flip { get; set; }
        public string Delta { get; set; }
    }



}
