/*
 * Builds the starting schema for dbContext as an EF Core migration. Up creates the two tables that
 * reference nothing, then Freezbe, which points at Manufacturing, then Recipe, which points at
 * Freezbe and Ingredient, and ends with indexes on the foreign-key columns. The order matters
 * because each table must exist before a key can reference it. Down undoes it all by dropping in
 * the opposite dependency order.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace CalroZo.Migrations
{
    /// <summary>
    /// Creates the four tables under the names that Test renames, as Test's Down leaves them.
    /// </summary>
    [DbContext(typeof(DbContexts.dbContext))]
    [Migration("20231214080000_InitialCreate")]
    public class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Identity with seed 1 and step 1: the database fills Id_Ingredient on insert, and the
            // services read that value back after SaveChanges.
            migrationBuilder.CreateTable(
                name: "Ingredient",
                columns: table => new
                {
                    Id_Ingredient = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Description = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Ingredient", x => x.Id_Ingredient);
                });

            // Created before Freezbe because Freezbe's foreign key names this table.
            migrationBuilder.CreateTable(
                name: "Manufacturing",
                columns: table => new
                {
                    Id_Manufacturing = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Description = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Freezbe_model = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Details = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Manufacturing", x => x.Id_Manufacturing);
                });

            // Gamme is still a float here; GammeUpdate turns it into text.
            migrationBuilder.CreateTable(
                name: "Freezbe",
                columns: table => new
                {
                    Id_Freezbe = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    Name = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    Description = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    PUHT = table.Column<double>(type: "float", nullable: false),
                    Gamme = table.Column<double>(type: "float", nullable: false),
                    Id_Manufacturing = table.Column<int>(type: "int", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Freezbe", x => x.Id_Freezbe);
                    // Id_Manufacturing is nullable, so a model may have no process; with no
                    // onDelete given, the builder's default NoAction applies to this key.
                    table.ForeignKey(
                        name: "FK_Freezbe_Manufacturing_Id_Manufacturing",
                        column: x => x.Id_Manufacturing,
                        principalTable: "Manufacturing",
                        principalColumn: "Id_Manufacturing");
                });

            // Join table between models and ingredients carrying the Weight of each ingredient;
            // its key columns are not identities, so callers supply both ids.
            migrationBuilder.CreateTable(
                name: "Recipe",
                columns: table => new
                {
                    Id_Freezbe = table.Column<int>(type: "int", nullable: false),
                    Id_Ingredient = table.Column<int>(type: "int", nullable: false),
                    Weight = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    // The key is the pair, so one model holds each ingredient at most once; a
                    // second row for the same pair is refused.
                    table.PrimaryKey("PK_Recipe", x => new { x.Id_Freezbe, x.Id_Ingredient });
                    // Cascade: deleting a Freezbe row deletes its recipe rows, which DeleteFreezbe
                    // relies on.
                    table.ForeignKey(
                        name: "FK_Recipe_Freezbe_Id_Freezbe",
                        column: x => x.Id_Freezbe,
                        principalTable: "Freezbe",
                        principalColumn: "Id_Freezbe",
                        onDelete: ReferentialAction.Cascade);
                    // Cascade likewise from Ingredient, so deleting an ingredient takes it out of
                    // every recipe.
                    table.ForeignKey(
                        name: "FK_Recipe_Ingredient_Id_Ingredient",
                        column: x => x.Id_Ingredient,
                        principalTable: "Ingredient",
                        principalColumn: "Id_Ingredient",
                        onDelete: ReferentialAction.Cascade);
                });

            // Serves lookups of models by process, as in getByManufacturing.
            migrationBuilder.CreateIndex(
                name: "IX_Freezbe_Id_Manufacturing",
                table: "Freezbe",
                column: "Id_Manufacturing");

            // Only Id_Ingredient needs its own index: Id_Freezbe already leads the composite
            // primary key, which serves lookups by model.
            migrationBuilder.CreateIndex(
                name: "IX_Recipe_Id_Ingredient",
                table: "Recipe",
                column: "Id_Ingredient");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Recipe goes first because it references both Freezbe and Ingredient; Freezbe then
            // goes before Manufacturing, which it references.
            migrationBuilder.DropTable(name: "Recipe");
            migrationBuilder.DropTable(name: "Freezbe");
            migrationBuilder.DropTable(name: "Ingredient");
            migrationBuilder.DropTable(name: "Manufacturing");
        }
    }
}
