/*
 * Declares an empty class whose only member is a parameterless constructor.
 */
namespace MesWork
{
    public class BeldeVia_OP0010
    {
        public BeldeVia_OP0010()
        {
        }
    }
}
