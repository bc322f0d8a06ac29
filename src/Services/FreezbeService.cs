/*
 * Reads and writes models and their recipe rows through one dbContext. Reads project rows inside
 * the query, so only the mapped columns are fetched and no entity is tracked. Adds go through the
 * change tracker and SaveChanges to get generated keys back. Updates and deletes run at once as
 * one set-based statement each; an id that matches nothing changes no row and raises nothing.
 */
using System.Linq.Expressions;
using DbContexts;
using Entity;
using Microsoft.EntityFrameworkCore;
using Model;

namespace Services
{
    public class FreezbeService
    {
        /// <summary>
        /// An expression tree rather than a delegate, so EF translates the mapping into the SELECT
        /// instead of loading whole entities.
        /// </summary>
        private static readonly Expression<Func<FreezbeEntity, FreezbeModel>> ToModel = f => new FreezbeModel
        {
            Id_Freezbe = f.Id_Freezbe,
            Name = f.Name,
            Description = f.Description,
            PUHT = f.PUHT,
            Gamme = f.Gamme,
            Id_Manufacturing = f.Id_Manufacturing
        };

        private readonly dbContext _context;

        public FreezbeService(dbContext context)
        {
            _context = context;
        }

        public List<FreezbeModel> getAll()
        {
            return _context.FreezbeEntity.Select(ToModel).ToList();
        }

        public FreezbeModel? getById(int id_freezbe)
        {
            // Null when no row has that id; the key is unique, so at most one matches.
            return _context.FreezbeEntity.Where(f => f.Id_Freezbe == id_freezbe).Select(ToModel).FirstOrDefault();
        }

        public List<FreezbeModel> getByManufacturing(int id_manufacturing)
        {
            return _context.FreezbeEntity.Where(f => f.Id_Manufacturing == id_manufacturing).Select(ToModel).ToList();
        }

        public FreezbeModel addFreezbe(FreezbeModel freezbeModel)
        {
            var entity = new FreezbeEntity
            {
                Name = freezbeModel.Name,
                Description = freezbeModel.Description,
                PUHT = freezbeModel.PUHT,
                Gamme = freezbeModel.Gamme,
                Id_Manufacturing = freezbeModel.Id_Manufacturing
            };
            _context.FreezbeEntity.Add(entity);
            // The insert runs here, and EF copies the generated key into entity, which the next
            // line hands back on the caller's own object.
            _context.SaveChanges();
            freezbeModel.Id_Freezbe = entity.Id_Freezbe;
            return freezbeModel;
        }

        public void UpdateFreezbe(int id_freezbe, FreezbeModel freezbeModel)
        {
            // Every column is overwritten, so a field left null in the body clears it; the route's
            // id is used and any id in the body is ignored.
            _context.FreezbeEntity.Where(f => f.Id_Freezbe == id_freezbe).ExecuteUpdate(s => s
                .SetProperty(f => f.Name, freezbeModel.Name)
                .SetProperty(f => f.Description, freezbeModel.Description)
                .SetProperty(f => f.PUHT, freezbeModel.PUHT)
                .SetProperty(f => f.Gamme, freezbeModel.Gamme)
                .SetProperty(f => f.Id_Manufacturing, freezbeModel.Id_Manufacturing));
        }

        // The database's cascade removes the model's recipe rows with it.
        public void DeleteFreezbe(int id_freezbe)
        {
            _context.FreezbeEntity.Where(f => f.Id_Freezbe == id_freezbe).ExecuteDelete();
        }

        public List<RecipeModel> GetRecipe(int id_freezbe)
        {
            return _context.RecipeEntity.Where(r => r.Id_Freezbe == id_freezbe)
                .Select(r => new RecipeModel { Id_Freezbe = r.Id_Freezbe, Id_Ingredient = r.Id_Ingredient, Weight = r.Weight })
                .ToList();
        }

        public RecipeModel addRecipe(int id_freezbe, RecipeModel recipeModel)
        {
            // The route's id wins over any in the body and is written back into the returned
            // model.
            recipeModel.Id_Freezbe = id_freezbe;
            _context.RecipeEntity.Add(new RecipeEntity { Id_Freezbe = id_freezbe, Id_Ingredient = recipeModel.Id_Ingredient, Weight = recipeModel.Weight });
            // A second row for the same model and ingredient breaks the composite key and makes
            // this call throw.
            _context.SaveChanges();
            return recipeModel;
        }

        public void UpdateRecipe(int id_freezbe, int id_ingredient, double weight)
        {
            Recipe(id_freezbe, id_ingredient).ExecuteUpdate(s => s.SetProperty(r => r.Weight, weight));
        }

        public void DeleteFromRecipe(int id_freezbe, int id_ingredient)
        {
            Recipe(id_freezbe, id_ingredient).ExecuteDelete();
        }

        /// <summary>
        /// Selects by the full key, so at most one row; it stays an unexecuted query that
        /// UpdateRecipe and DeleteFromRecipe each turn into a single statement.
        /// </summary>
        private IQueryable<RecipeEntity> Recipe(int id_freezbe, int id_ingredient)
        {
            return _context.RecipeEntity.Where(r => r.Id_Freezbe == id_freezbe && r.Id_Ingredient == id_ingredient);
        }
    }
}
