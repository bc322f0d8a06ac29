/*
 * Changes the Gamme column of the FreezbeEntity table from a non-null float to a nullable
 * nvarchar(max) string, and turns it back on rollback. EF Core runs Up when migrating forward and
 * Down when reverting past this migration. It reads BuildTargetModel as the whole model state once
 * Up has run. The attributes bind the migration to dbContext and give it the ID that places it
 * after the Test migration, whose model still maps Gamme as a double.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace CalroZo.Migrations
{
    /// <summary>
    /// The Migration ID string sets the order in which migrations apply, and this one sorts after
    /// Test's ID, so the table is already named FreezbeEntity when this migration runs.
    /// </summary>
    [DbContext(typeof(DbContexts.dbContext))]
    [Migration("20231214082336_GammeUpdate")]
    public class GammeUpdate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // SQL Server converts the stored numbers to text in place. Because nullable is true,
            // rows may hold NULL in Gamme from now on.
            migrationBuilder.AlterColumn<string>(
                name: "Gamme",
                table: "FreezbeEntity",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(double),
                oldType: "float");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Going back to float needs every stored Gamme text to convert to a number, or SQL
            // Server rejects the ALTER and the rollback fails. defaultValue 0.0 is the default the
            // non-null float column carries.
            migrationBuilder.AlterColumn<double>(
                name: "Gamme",
                table: "FreezbeEntity",
                type: "float",
                nullable: false,
                defaultValue: 0.0,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // These annotations describe the snapshot rather than the database. The value 128 is
            // SQL Server's identifier length limit, which bounds the key and index names EF
            // derives.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.14")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // IDENTITY becomes the default value-generation strategy for integer keys throughout
            // this model.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            modelBuilder.Entity("Entity.FreezbeEntity", b =>
                {
                    b.Property<int>("Id_Freezbe")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    // The database assigns Id_Freezbe on insert through an IDENTITY column.
                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id_Freezbe"));

                    b.Property<string>("Description")
                        .HasColumnType("nvarchar(max)");

                    // Gamme now maps as a string, matching Up. It is the only property that
                    // differs from Test's target model.
                    b.Property<string>("Gamme")
                        .HasColumnType("nvarchar(max)");

                    // Because the type is int?, a freezbe may have no manufacturing. This column
                    // is the foreign key wired up further down.
                    b.Property<int?>("Id_Manufacturing")
                        .HasColumnType("int");

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(max)");

                    b.Property<double>("PUHT")
                        .HasColumnType("float");

                    b.HasKey("Id_Freezbe");

                    // The index on the foreign key column serves lookups of the freezbes belonging
                    // to one manufacturing.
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
                    b.Property<int>("Id_Freezbe")
                        .HasColumnType("int");

                    b.Property<int>("Id_Ingredient")
                        .HasColumnType("int");

                    b.Property<double>("Weight")
                        .HasColumnType("float");

                    // The composite key allows each ingredient only once per freezbe, so each pair
                    // has a single Weight.
                    b.HasKey("Id_Freezbe", "Id_Ingredient");

                    // Only Id_Ingredient gets its own index, because Id_Freezbe leads the
                    // composite key and that key's index already serves lookups by freezbe.
                    b.HasIndex("Id_Ingredient");

                    b.ToTable("RecipeEntity");
                });

            // Relationships are declared after all four entities exist. A freezbe refers
            // optionally to one manufacturing, which lists its freezbes in Freezbes.
            modelBuilder.Entity("Entity.FreezbeEntity", b =>
                {
                    b.HasOne("Entity.ManufacturingEntity", "Manufacturing")
                        .WithMany("Freezbes")
                        .HasForeignKey("Id_Manufacturing");

                    b.Navigation("Manufacturing");
                });

            modelBuilder.Entity("Entity.RecipeEntity", b =>
                {
                    // The link is required and cascading, so deleting a freezbe or an ingredient
                    // removes its recipe rows.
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

            // The collection navigations on the principal sides are registered last, once the
            // relationships that own them are defined.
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
#pragma warning restore 612, 618
        }
    }
}
