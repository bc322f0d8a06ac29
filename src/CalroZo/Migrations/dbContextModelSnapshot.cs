/*
 * Records the Entity Framework Core model for dbContext on SQL Server: four tables with their
 * columns, keys, indexes and relationships. EF Core compares the current model against this
 * snapshot when scaffolding the next migration, so it has to match the entity classes. Entities
 * are referred to by string names rather than CLR types. Scalar properties and keys are declared
 * first, relationship blocks then add the foreign keys, and the final blocks add the inverse
 * collection navigations.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace CalroZo.Migrations
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(DbContexts.dbContext))]
    internal class dbContextModelSnapshot : Microsoft.EntityFrameworkCore.Infrastructure.ModelSnapshot
    {
        protected override void BuildModel(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.14")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Identity columns make SQL Server generate the integer keys on insert.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            modelBuilder.Entity("Entity.FreezbeEntity", b =>
                {
                    // ValueGeneratedOnAdd together with the identity column below means callers
                    // leave Id_Freezbe unset and the database assigns it.
                    b.Property<int>("Id_Freezbe")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id_Freezbe"));

                    // String columns are nvarchar(max) with no IsRequired, so they have no length
                    // limit and accept NULL.
                    b.Property<string>("Description")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Gamme")
                        .HasColumnType("nvarchar(max)");

                    // This is a nullable int, so a freezbe may exist without a manufacturing, and
                    // the relationship defined later is optional.
                    b.Property<int?>("Id_Manufacturing")
                        .HasColumnType("int");

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(max)");

                    b.Property<double>("PUHT")
                        .HasColumnType("float");

                    b.HasKey("Id_Freezbe");

                    // Indexes the foreign key so that freezbes can be looked up by manufacturing
                    // without scanning the table.
                    b.HasIndex("Id_Manufacturing");

                    b.ToTable("FreezbeEntity");
                });

            modelBuilder.Entity("Entity.IngredientEntity", b =>
                {
                    b.Property<int>("Id_Ingredient")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id_Ingredient"));

                    b.Property<string>("Description")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id_Ingredient");

                    b.ToTable("IngredientEntity");
                });

            modelBuilder.Entity("Entity.ManufacturingEntity", b =>
                {
                    b.Property<int>("Id_Manufacturing")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id_Manufacturing"));

                    b.Property<string>("Description")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Details")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Freezbe_model")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id_Manufacturing");

                    b.ToTable("ManufacturingEntity");
                });

            modelBuilder.Entity("Entity.RecipeEntity", b =>
                {
                    // Neither key column is generated, so both ids must be supplied when a recipe
                    // row is written.
                    b.Property<int>("Id_Freezbe")
                        .HasColumnType("int");

                    b.Property<int>("Id_Ingredient")
                        .HasColumnType("int");

                    b.Property<double>("Weight")
                        .HasColumnType("float");

                    // The composite key allows one row per freezbe and ingredient pair; for
                    // example, (3, 7) can exist only once, so adding the same ingredient to a
                    // freezbe twice violates the key.
                    b.HasKey("Id_Freezbe", "Id_Ingredient");

                    // Only Id_Ingredient gets its own index; Id_Freezbe is the leading column of
                    // the key, which already serves lookups by freezbe.
                    b.HasIndex("Id_Ingredient");

                    b.ToTable("RecipeEntity");
                });

            modelBuilder.Entity("Entity.FreezbeEntity", b =>
                {
                    // There is no OnDelete and no IsRequired here, so the link is optional and EF
                    // Core's default client-side nulling applies instead of a database cascade.
                    b.HasOne("Entity.ManufacturingEntity", "Manufacturing")
                        .WithMany("Freezbes")
                        .HasForeignKey("Id_Manufacturing");

                    b.Navigation("Manufacturing");
                });

            modelBuilder.Entity("Entity.RecipeEntity", b =>
                {
                    // Both recipe links cascade: deleting freezbe 3 deletes every recipe row with
                    // Id_Freezbe 3, and deleting an ingredient removes it from all recipes.
                    b.HasOne("Entity.FreezbeEntity", "Freezbe")
                        .WithMany("Recipes")
                        .HasForeignKey("Id_Freezbe")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.HasOne("Entity.IngredientEntity", "Ingredient")
                        .WithMany("Recipes")
                        .HasForeignKey("Id_Ingredient")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Freezbe");

                    b.Navigation("Ingredient");
                });

            // These are the inverse navigations (Recipes on freezbes and ingredients, Freezbes on
            // manufacturings), each pairing with a reference declared above.
            modelBuilder.Entity("Entity.FreezbeEntity", b =>
                {
                    b.Navigation("Recipes");
                });

            modelBuilder.Entity("Entity.IngredientEntity", b =>
                {
                    b.Navigation("Recipes");
                });

            modelBuilder.Entity("Entity.ManufacturingEntity", b =>
                {
                    b.Navigation("Freezbes");
                });
        }
    }
}
