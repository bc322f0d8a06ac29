/*
 * An ingredient's columns for callers, without its recipe rows.
 */
namespace Models
{
    public class IngredientModel
    {
        public int Id_Ingredient { get; set; }
        public string? Name { get; set; }
        public string? Description { get; set; }
    }
}
