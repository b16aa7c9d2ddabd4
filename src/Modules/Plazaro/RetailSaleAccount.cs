/*
 * Open retail sale account deserialized from the API and wrapped in a Table. Its hash mixes the
 * type name with Id.
 */
using SyroFen.CytaVik.Extensions;

namespace SyroFen.CytaVik.Modules.Plazaro
{
    public class RetailSaleAccount
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Created { get; set; }

        public override int GetHashCode()
        {
            return GetType().ToString().GetStableHashCode() * 23 + Id;
        }
    }
}
