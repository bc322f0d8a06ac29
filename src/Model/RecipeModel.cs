/*
 * One recipe row for callers: model, ingredient and weight.
 */
namespace Model
{
    public class RecipeModel
    {
        public int Id_Freezbe { get; set; }
        public int Id_Ingredient { get; set; }
        public double Weight { get; set; }
    }
}
