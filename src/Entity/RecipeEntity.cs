/*
 * Join row weighing one ingredient in one model, identified by the pair of ids.
 */
namespace Entity
{
    public class RecipeEntity
    {
        public int Id_Freezbe { get; set; }
        public int Id_Ingredient { get; set; }
        public double Weight { get; set; }
        public FreezbeEntity Freezbe { get; set; } = null!;
        public IngredientEntity Ingredient { get; set; } = null!;
    }
}
