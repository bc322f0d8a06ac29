/*
 * Checks the migration chain as SQL text and against the current model, without a database.
 */
using DbContexts;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.Extensions.DependencyInjection;

namespace CalroZo.Tests
{
    public class MigrationTests
    {
        [Fact]
        public void The_migrations_create_the_tables_that_Test_renames_and_match_the_model()
        {
            // Without ConnectionStrings:Sqlite the program joins dbContext to SQL Server; the script
            // and the model check need no server.
            using var factory = new WebApplicationFactory<Program>();
            using var scope = factory.Services.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<dbContext>();
            // With no arguments, GenerateScript yields the script from an empty database through
            // the last migration.
            var script = context.GetService<IMigrator>().GenerateScript();

            foreach (var table in new[] { "Freezbe", "Ingredient", "Manufacturing", "Recipe" })
                Assert.InRange(script.IndexOf($"CREATE TABLE [{table}]"), 0, script.IndexOf($"EXEC sp_rename N'[{table}]'"));
            Assert.InRange(script.IndexOf("EXEC sp_rename N'[Freezbe]'"), 0, script.IndexOf("ALTER TABLE [FreezbeEntity] ALTER COLUMN [Gamme] nvarchar(max)"));
            // False means the model snapshot agrees with the entities as configured now.
            Assert.False(context.Database.HasPendingModelChanges());
        }
    }
}
