/*
 * Reads and writes ingredient rows the same way as the model service: projected reads, tracked
 * inserts that return the generated id, and single-statement updates and deletes that touch no row
 * when the id is unknown.
 */
using System.Linq.Expressions;
using DbContexts;
using Entity;
using Microsoft.EntityFrameworkCore;
using Models;

namespace Services
{
    public class IngredientService
    {
        /// <summary>
        /// Kept as an expression so the projection runs in SQL.
        /// </summary>
        private static readonly Expression<Func<IngredientEntity, IngredientModel>> ToModel = i => new IngredientModel
        {
            Id_Ingredient = i.Id_Ingredient,
            Name = i.Name,
            Description = i.Description
        };

        private readonly dbContext _context;

        public IngredientService(dbContext context)
        {
            _context = context;
        }

        public List<IngredientModel> getAll()
        {
            return _context.IngredientEntity.Select(ToModel).ToList();
        }

        public IngredientModel? getById(int id_ingredient)
        {
            // Null if no ingredient has that id.
            return _context.IngredientEntity.Where(i => i.Id_Ingredient == id_ingredient).Select(ToModel).FirstOrDefault();
        }

        public IngredientModel addIngredient(IngredientModel ingredientModel)
        {
            var entity = new IngredientEntity { Name = ingredientModel.Name, Description = ingredientModel.Description };
            _context.IngredientEntity.Add(entity);
            // Running the insert fills entity.Id_Ingredient, copied into the caller's object
            // below.
            _context.SaveChanges();
            ingredientModel.Id_Ingredient = entity.Id_Ingredient;
            return ingredientModel;
        }

        public void UpdateIngredient(int id_ingredient, IngredientModel ingredientModel)
        {
            // Both fields are replaced; a null in the body clears the stored value.
            _context.IngredientEntity.Where(i => i.Id_Ingredient == id_ingredient).ExecuteUpdate(s => s
                .SetProperty(i => i.Name, ingredientModel.Name)
                .SetProperty(i => i.Description, ingredientModel.Description));
        }

        // The database's cascade removes the ingredient's recipe rows with it.
        public void Delete(int id_ingredient)
        {
            _context.IngredientEntity.Where(i => i.Id_Ingredient == id_ingredient).ExecuteDelete();
        }
    }
}
