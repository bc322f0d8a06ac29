/*
 * Reads and writes process rows through dbContext. Reads project in SQL with ToModel,
 * addManufacturing inserts through the change tracker to learn the generated id, and updates and
 * deletes run as single statements that change nothing when the id is unknown.
 */
using System.Linq.Expressions;
using DbContexts;
using Entity;
using Microsoft.EntityFrameworkCore;
using Model;

namespace Services
{
    public class ManufacturingService
    {
        /// <summary>
        /// An expression tree, so EF selects only these five columns.
        /// </summary>
        private static readonly Expression<Func<ManufacturingEntity, ManufacturingModel>> ToModel = m => new ManufacturingModel
        {
            Id_Manufacturing = m.Id_Manufacturing,
            Name = m.Name,
            Description = m.Description,
            Freezbe_model = m.Freezbe_model,
            Details = m.Details
        };

        private readonly dbContext _context;

        public ManufacturingService(dbContext context)
        {
            _context = context;
        }

        public List<ManufacturingModel> getAll()
        {
            return _context.ManufacturingEntity.Select(ToModel).ToList();
        }

        public ManufacturingModel? getById(int id_manufacturing)
        {
            // Null when no process has that id.
            return _context.ManufacturingEntity.Where(m => m.Id_Manufacturing == id_manufacturing).Select(ToModel).FirstOrDefault();
        }

        public ManufacturingModel addManufacturing(ManufacturingModel manufacturingModel)
        {
            var entity = new ManufacturingEntity
            {
                Name = manufacturingModel.Name,
                Description = manufacturingModel.Description,
                Freezbe_model = manufacturingModel.Freezbe_model,
                Details = manufacturingModel.Details
            };
            _context.ManufacturingEntity.Add(entity);
            // The insert runs here and fills entity.Id_Manufacturing, which is copied onto the
            // caller's object.
            _context.SaveChanges();
            manufacturingModel.Id_Manufacturing = entity.Id_Manufacturing;
            return manufacturingModel;
        }

        public void UpdateManufacturing(int id_manufacturing, ManufacturingModel manufacturingModel)
        {
            // All four text fields are overwritten, so one left null in the body is cleared;
            // linked models are not touched.
            _context.ManufacturingEntity.Where(m => m.Id_Manufacturing == id_manufacturing).ExecuteUpdate(s => s
                .SetProperty(m => m.Name, manufacturingModel.Name)
                .SetProperty(m => m.Description, manufacturingModel.Description)
                .SetProperty(m => m.Freezbe_model, manufacturingModel.Freezbe_model)
                .SetProperty(m => m.Details, manufacturingModel.Details));
        }

        // The key from FreezbeEntity has no cascade: the database refuses to delete a process that models still name.
        public void Delete(int id_manufacturing)
        {
            // A refusal surfaces as an exception thrown from this call, not as a zero row count;
            // with no linked model the row just goes.
            _context.ManufacturingEntity.Where(m => m.Id_Manufacturing == id_manufacturing).ExecuteDelete();
        }
    }
}
