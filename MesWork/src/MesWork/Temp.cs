/*
 * A static field holds one MesWorkForm reference shared across the process.
 */
namespace MesWork
{
    public class Temp
    {
        public static MesWorkForm mesWorkForm;
    }
}
