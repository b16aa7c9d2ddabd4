/*
 * Reservation record that GetReservations deserializes. The module wraps each one in a Table and
 * uses its Id to fetch and post that reservation's items.
 */
using SyroFen.CytaVik.Extensions;

namespace SyroFen.CytaVik.Modules.Plazaro
{
    public class Reservation
    {
        public int Id { get; set; }
        public string RoomName { get; set; }
        public string RoomTypeName { get; set; }
        public string ServiceName { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
        public int Ppr { get; set; }

        public override int GetHashCode()
        {
            // Combines a hash of the runtime type's name with Id, so the hash depends on both the
            // record kind and its Id.
            return GetType().ToString().GetStableHashCode() * 23 + Id;
        }
    }
}
