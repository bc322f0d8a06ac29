/*
 * Entity for an ingredient row keyed by Id_Ingredient, with the recipe rows that use it.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity
{
    public class IngredientEntity
    {
        [Key]
        public int Id_Ingredient { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
        public ICollection<RecipeEntity> Recipes { get; set; } = new List<RecipeEntity>();
    }
}
