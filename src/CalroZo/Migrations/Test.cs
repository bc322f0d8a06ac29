/*
 * Renames the tables Freezbe, Ingredient, Manufacturing and Recipe to the names ending in Entity
 * that the model now maps, and Down renames them back. SQL Server key names carry the table names,
 * so each direction first drops all three foreign keys and all four primary keys. It then renames
 * the tables and the two indexes, and finally re-creates the keys under names built from the new
 * table names. Up and Down touch no columns and no data, only names. BuildTargetModel gives the
 * model after Up, where Gamme is still a double that GammeUpdate later turns into a string.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace CalroZo.Migrations
{
    /// <summary>
    /// This ID sorts before GammeUpdate's, so the renames run first and GammeUpdate's AlterColumn
    /// finds the table already named FreezbeEntity.
    /// </summary>
    [DbContext(typeof(DbContexts.dbContext))]
    [Migration("20231214081934_Test")]
    public class Test : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Foreign keys go first because SQL Server refuses to drop a primary key that a
            // foreign key still references. These three point at the Manufacturing, Freezbe and
            // Ingredient keys dropped next.
            migrationBuilder.DropForeignKey(
                name: "FK_Freezbe_Manufacturing_Id_Manufacturing",
                table: "Freezbe");

            migrationBuilder.DropForeignKey(
                name: "FK_Recipe_Freezbe_Id_Freezbe",
                table: "Recipe");

            migrationBuilder.DropForeignKey(
                name: "FK_Recipe_Ingredient_Id_Ingredient",
                table: "Recipe");

            // The primary keys are dropped only so they can be re-created under new names; the key
            // columns stay the same. PK_Recipe spans both Id_Freezbe and Id_Ingredient.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Recipe",
                table: "Recipe");

            migrationBuilder.DropPrimaryKey(
                name: "PK_Manufacturing",
                table: "Manufacturing");

            migrationBuilder.DropPrimaryKey(
                name: "PK_Ingredient",
                table: "Ingredient");

            migrationBuilder.DropPrimaryKey(
                name: "PK_Freezbe",
                table: "Freezbe");

            // RenameTable keeps each table's rows and columns. The order of the four renames does
            // not matter, because no foreign key links the tables at this point.
            migrationBuilder.RenameTable(
                name: "Recipe",
                newName: "RecipeEntity");

            migrationBuilder.RenameTable(
                name: "Manufacturing",
                newName: "ManufacturingEntity");

            migrationBuilder.RenameTable(
                name: "Ingredient",
                newName: "IngredientEntity");

            migrationBuilder.RenameTable(
                name: "Freezbe",
                newName: "FreezbeEntity");

            // Index renames come after the table renames, so they name the table by its new name,
            // RecipeEntity or FreezbeEntity. The indexed columns stay as they were.
            migrationBuilder.RenameIndex(
                name: "IX_Recipe_Id_Ingredient",
                table: "RecipeEntity",
                newName: "IX_RecipeEntity_Id_Ingredient");

            migrationBuilder.RenameIndex(
                name: "IX_Freezbe_Id_Manufacturing",
                table: "FreezbeEntity",
                newName: "IX_FreezbeEntity_Id_Manufacturing");

            // RecipeEntity's key is re-created on the same column pair, keeping one row per
            // freezbe and ingredient.
            migrationBuilder.AddPrimaryKey(
                name: "PK_RecipeEntity",
                table: "RecipeEntity",
                columns: new[] { "Id_Freezbe", "Id_Ingredient" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_ManufacturingEntity",
                table: "ManufacturingEntity",
                column: "Id_Manufacturing");

            migrationBuilder.AddPrimaryKey(
                name: "PK_IngredientEntity",
                table: "IngredientEntity",
                column: "Id_Ingredient");

            // All four primary keys exist before any foreign key is added, because each foreign
            // key below must reference the key column of its principal table.
            migrationBuilder.AddPrimaryKey(
                name: "PK_FreezbeEntity",
                table: "FreezbeEntity",
                column: "Id_Freezbe");

            // No onDelete is given here, so the database takes no action on delete: removing a
            // ManufacturingEntity row still referenced by a freezbe is rejected. Id_Manufacturing
            // is nullable, so a freezbe without a manufacturing passes the check.
            migrationBuilder.AddForeignKey(
                name: "FK_FreezbeEntity_ManufacturingEntity_Id_Manufacturing",
                table: "FreezbeEntity",
                column: "Id_Manufacturing",
                principalTable: "ManufacturingEntity",
                principalColumn: "Id_Manufacturing");

            // With a cascade, deleting a freezbe deletes the recipe rows pointing at it, matching
            // DeleteBehavior.Cascade in the target model.
            migrationBuilder.AddForeignKey(
                name: "FK_RecipeEntity_FreezbeEntity_Id_Freezbe",
                table: "RecipeEntity",
                column: "Id_Freezbe",
                principalTable: "FreezbeEntity",
                principalColumn: "Id_Freezbe",
                onDelete: ReferentialAction.Cascade);

            // The ingredient link cascades the same way, so removing an ingredient also removes
            // every recipe row that uses it.
            migrationBuilder.AddForeignKey(
                name: "FK_RecipeEntity_IngredientEntity_Id_Ingredient",
                table: "RecipeEntity",
                column: "Id_Ingredient",
                principalTable: "IngredientEntity",
                principalColumn: "Id_Ingredient",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up with old and new names swapped. It drops the foreign keys first and
            // then the primary keys, so that the tables can be renamed back.
            migrationBuilder.DropForeignKey(
                name: "FK_FreezbeEntity_ManufacturingEntity_Id_Manufacturing",
                table: "FreezbeEntity");

            migrationBuilder.DropForeignKey(
                name: "FK_RecipeEntity_FreezbeEntity_Id_Freezbe",
                table: "RecipeEntity");

            migrationBuilder.DropForeignKey(
                name: "FK_RecipeEntity_IngredientEntity_Id_Ingredient",
                table: "RecipeEntity");

            migrationBuilder.DropPrimaryKey(
                name: "PK_RecipeEntity",
                table: "RecipeEntity");

            migrationBuilder.DropPrimaryKey(
                name: "PK_ManufacturingEntity",
                table: "ManufacturingEntity");

            migrationBuilder.DropPrimaryKey(
                name: "PK_IngredientEntity",
                table: "IngredientEntity");

            migrationBuilder.DropPrimaryKey(
                name: "PK_FreezbeEntity",
                table: "FreezbeEntity");

            // After these four renames the tables carry their earlier names again, with rows and
            // columns unchanged.
            migrationBuilder.RenameTable(
                name: "RecipeEntity",
                newName: "Recipe");

            migrationBuilder.RenameTable(
                name: "ManufacturingEntity",
                newName: "Manufacturing");

            migrationBuilder.RenameTable(
                name: "IngredientEntity",
                newName: "Ingredient");

            migrationBuilder.RenameTable(
                name: "FreezbeEntity",
                newName: "Freezbe");

            // These calls pass the table names Recipe and Freezbe, because the tables were already
            // renamed back above. Passing RecipeEntity here would name a table that no longer
            // exists.
            migrationBuilder.RenameIndex(
                name: "IX_RecipeEntity_Id_Ingredient",
                table: "Recipe",
                newName: "IX_Recipe_Id_Ingredient");

            migrationBuilder.RenameIndex(
                name: "IX_FreezbeEntity_Id_Manufacturing",
                table: "Freezbe",
                newName: "IX_Freezbe_Id_Manufacturing");

            // The primary keys return under their earlier names before the foreign keys that
            // reference them are re-created.
            migrationBuilder.AddPrimaryKey(
                name: "PK_Recipe",
                table: "Recipe",
                columns: new[] { "Id_Freezbe", "Id_Ingredient" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_Manufacturing",
                table: "Manufacturing",
                column: "Id_Manufacturing");

            migrationBuilder.AddPrimaryKey(
                name: "PK_Ingredient",
                table: "Ingredient",
                column: "Id_Ingredient");

            migrationBuilder.AddPrimaryKey(
                name: "PK_Freezbe",
                table: "Freezbe",
                column: "Id_Freezbe");

            // As in Up, the manufacturing link gets no onDelete, while the two recipe links below
            // keep cascading.
            migrationBuilder.AddForeignKey(
                name: "FK_Freezbe_Manufacturing_Id_Manufacturing",
                table: "Freezbe",
                column: "Id_Manufacturing",
                principalTable: "Manufacturing",
                principalColumn: "Id_Manufacturing");

            migrationBuilder.AddForeignKey(
                name: "FK_Recipe_Freezbe_Id_Freezbe",
                table: "Recipe",
                column: "Id_Freezbe",
                principalTable: "Freezbe",
                principalColumn: "Id_Freezbe",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Recipe_Ingredient_Id_Ingredient",
                table: "Recipe",
                column: "Id_Ingredient",
                principalTable: "Ingredient",
                principalColumn: "Id_Ingredient",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // These annotations record facts about the snapshot and do not change the database.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.14")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // This model also uses SQL Server IDENTITY as the default strategy for generated
            // integer keys.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            modelBuilder.Entity("Entity.FreezbeEntity", b =>
                {
                    b.Property<int>("Id_Freezbe")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    // The database fills Id_Freezbe through IDENTITY whenever a new freezbe row is
                    // inserted.
                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b.Property<int>("Id_Freezbe"));

                    b.Property<string>("Description")
                        .HasColumnType("nvarchar(max)");

                    // In this model state Gamme is still a non-null double stored as float.
                    // GammeUpdate's Up later switches it to a nullable string.
                    b.Property<double>("Gamme")
                        .HasColumnType("float");

                    b.Property<int?>("Id_Manufacturing")
                        .HasColumnType("int");

                    b.Property<string>("Name")
                        .HasColumnType("nvarchar(max)");

                    // PUHT is a non-null double, so each freezbe row stores a number here, zero
                    // included.
                    b.Property<double>("PUHT")
                        .HasColumnType("float");

                    b.HasKey("Id_Freezbe");

                    b.HasIndex("Id_Manufacturing");

                    // This table mapping is the one that the RenameTable calls in Up bring the
                    // database in line with.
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
                    // Id_Manufacturing is the IDENTITY key that FreezbeEntity's nullable
                    // Id_Manufacturing refers to.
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
                    // Neither key part of RecipeEntity is generated. Both values come from the
                    // freezbe and ingredient the row links.
                    b.Property<int>("Id_Freezbe")
                        .HasColumnType("int");

                    b.Property<int>("Id_Ingredient")
                        .HasColumnType("int");

                    // Weight is a non-null double held for each freezbe and ingredient pair.
                    b.Property<double>("Weight")
                        .HasColumnType("float");

                    b.HasKey("Id_Freezbe", "Id_Ingredient");

                    // Only the second key column is indexed, because lookups by Id_Freezbe already
                    // use the composite key.
                    b.HasIndex("Id_Ingredient");

                    b.ToTable("RecipeEntity");
                });

            modelBuilder.Entity("Entity.FreezbeEntity", b =>
                {
                    // The relationship has no IsRequired, so a freezbe's Manufacturing may be
                    // absent, in line with the nullable foreign key.
                    b.HasOne("Entity.ManufacturingEntity", "Manufacturing")
                        .WithMany("Freezbes")
                        .HasForeignKey("Id_Manufacturing");

                    b.Navigation("Manufacturing");
                });

            modelBuilder.Entity("Entity.RecipeEntity", b =>
                {
                    // Both recipe links are required, so each recipe row must name an existing
                    // freezbe and an existing ingredient.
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

            // The collection navigations on the principal sides are Recipes on freezbes and
            // ingredients, and Freezbes on manufacturings.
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
