using Microsoft.EntityFrameworkCore;
// Importe l'espace de noms pour accéder aux fonctionnalités d'Entity Framework Core.
using Entity;
// Importe l'espace de noms pour accéder aux entités de la base de données.

namespace DbContexts
// Déclare l'espace de noms pour organiser les classes liées aux contextes de base de données.
{
    /// <summary>
    /// Takes DbContextOptions&lt;dbContext&gt;, so the options registered for it must be built for
    /// this exact type.
    /// </summary>
    public class dbContext : DbContext
    // Déclare la classe dbContext qui hérite de DbContext.
    {
        /// <summary>
        /// By convention each table is named after its DbSet property, so renaming one of these
        /// properties renames its table in the next migration.
        /// </summary>
        public DbSet<IngredientEntity> IngredientEntity { get; set; }
        // Propriété représentant la table "IngredientEntity" dans la base de données.

        public DbSet<ManufacturingEntity> ManufacturingEntity { get; set; }
        // Propriété représentant la table "ManufacturingEntity" dans la base de données.

        public DbSet<FreezbeEntity> FreezbeEntity { get; set; }
        // Propriété représentant la table "FreezbeEntity" dans la base de données.

        public DbSet<RecipeEntity> RecipeEntity { get; set; }
        // Propriété représentant la table "RecipeEntity" dans la base de données.

        public dbContext(DbContextOptions<dbContext> options) : base(options)
        // Constructeur qui accepte des options de contexte et les passe à la classe de base.
        {
            // Initialize your DbSet properties
            IngredientEntity = Set<IngredientEntity>();
            // Initialise la propriété "IngredientEntity" en utilisant le contexte actuel.

            ManufacturingEntity = Set<ManufacturingEntity>();
            // Initialise la propriété "ManufacturingEntity" en utilisant le contexte actuel.

            FreezbeEntity = Set<FreezbeEntity>();
            // Initialise la propriété "FreezbeEntity" en utilisant le contexte actuel.

            RecipeEntity = Set<RecipeEntity>();
            // Initialise la propriété "RecipeEntity" en utilisant le contexte actuel.
        }

        /// <summary>
        /// EF Core builds and caches the model once, not for each context instance, so this must
        /// not depend on per-instance state.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        // Méthode qui configure les entités et leurs relations lors de la création du modèle.
        {
            // EF Core cannot infer a composite key by convention, so it is declared here. A model
            // can link to a given ingredient only once; a second row for the same pair fails.
            modelBuilder.Entity<RecipeEntity>()
                .HasKey(r => new { r.Id_Freezbe, r.Id_Ingredient });
            // Définit une clé primaire composite pour l'entité RecipeEntity basée sur Id_Freezbe et Id_Ingredient.

            modelBuilder.Entity<FreezbeEntity>()
                .HasOne(f => f.Manufacturing)
                .WithMany(m => m.Freezbes)
                .HasForeignKey(f => f.Id_Manufacturing);
            // Configure une relation de type plusieurs à un entre FreezbeEntity et ManufacturingEntity.

            modelBuilder.Entity<RecipeEntity>()
                .HasOne(r => r.Freezbe)
                .WithMany(f => f.Recipes)
                .HasForeignKey(r => r.Id_Freezbe);
            // Configure une relation de type plusieurs à un entre RecipeEntity et FreezbeEntity.

            modelBuilder.Entity<RecipeEntity>()
                .HasOne(r => r.Ingredient)
                .WithMany(i => i.Recipes)
                .HasForeignKey(r => r.Id_Ingredient);
            // Configure une relation de type plusieurs à un entre RecipeEntity et IngredientEntity.
        }
    }
}
