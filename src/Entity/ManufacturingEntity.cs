/*
 * Entity for a process row keyed by Id_Manufacturing; Freezbes holds the models whose
 * Id_Manufacturing points here, the opposite end of FreezbeEntity.Manufacturing.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity
{
    public class ManufacturingEntity
    {
        [Key]
        public int Id_Manufacturing { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public string? Freezbe_model { get; set; }
        public string? Details { get; set; }
        public ICollection<FreezbeEntity> Freezbes { get; set; } = new List<FreezbeEntity>();
    }
}
