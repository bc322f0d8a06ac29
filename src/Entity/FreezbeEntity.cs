/*
 * Entity for a model row keyed by Id_Freezbe, with an optional process through Id_Manufacturing or
 * Manufacturing, and its weighted ingredients in Recipes; Gamme is text here.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity
{
    public class FreezbeEntity
    {
        [Key]
        public int Id_Freezbe { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public double PUHT { get; set; }
        public string? Gamme { get; set; }
        public int? Id_Manufacturing { get; set; }
        public ManufacturingEntity? Manufacturing { get; set; }
        public ICollection<RecipeEntity> Recipes { get; set; } = new List<RecipeEntity>();
    }
}
