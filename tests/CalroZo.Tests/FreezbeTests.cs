/*
 * Drives the model and recipe endpoints end to end through the fixture's encrypted calls. The
 * tests share the fixture's database with the other api tests. Full lists are therefore checked
 * with Contains, and exact counts appear only for lists filtered by a process, model or recipe
 * made in the same test.
 */
using Model;
using Models;

namespace CalroZo.Tests
{
    [Collection("api")]
    public class FreezbeTests(ApiFixture api)
    {
        [Fact]
        public async Task Models_are_added_listed_by_process_changed_and_deleted()
        {
            var process = await api.Post("/manufacturing", new ManufacturingModel { Name = "Moulage" });
            var made = await api.Post("/freezbe", new FreezbeModel { Name = "Classic", PUHT = 9.5, Gamme = "Loisir", Id_Manufacturing = process.Id_Manufacturing });
            // No process, so this model must stay out of the process list until the update moves
            // it in.
            var other = await api.Post("/freezbe", new FreezbeModel { Name = "Pro", PUHT = 15 });

            var all = await api.Get<List<FreezbeModel>>("/freezbe");
            Assert.Contains(all, f => f.Id_Freezbe == made.Id_Freezbe);
            Assert.Contains(all, f => f.Id_Freezbe == other.Id_Freezbe);
            var read = await api.Get<FreezbeModel>($"/freezbe/{made.Id_Freezbe}");
            Assert.Equal(("Classic", 9.5, "Loisir", process.Id_Manufacturing), (read.Name, read.PUHT, read.Gamme, read.Id_Manufacturing));
            var byProcess = await api.Get<List<FreezbeModel>>($"/freezbe/manufacturing/{process.Id_Manufacturing}");
            // Single proves the process list holds only the linked model.
            Assert.Equal(made.Id_Freezbe, Assert.Single(byProcess).Id_Freezbe);

            await api.Send(HttpMethod.Put, $"/freezbe/{other.Id_Freezbe}",
                new FreezbeModel { Name = "Pro X", Description = "léger", PUHT = 17.25, Gamme = "Compétition", Id_Manufacturing = process.Id_Manufacturing });
            var changed = await api.Get<FreezbeModel>($"/freezbe/{other.Id_Freezbe}");
            Assert.Equal(("Pro X", "léger", 17.25, "Compétition"), (changed.Name, changed.Description, changed.PUHT, changed.Gamme));
            // The update linked the second model to the process, so both now appear.
            Assert.Equal(2, (await api.Get<List<FreezbeModel>>($"/freezbe/manufacturing/{process.Id_Manufacturing}")).Count);

            await api.Send(HttpMethod.Delete, $"/freezbe/{other.Id_Freezbe}");
            // The answer for a deleted id decrypts to JSON null.
            Assert.Null(await api.Get<FreezbeModel?>($"/freezbe/{other.Id_Freezbe}"));
        }

        [Fact]
        public async Task A_recipe_takes_weighed_ingredients_and_goes_with_its_model()
        {
            var freezbe = await api.Post("/freezbe", new FreezbeModel { Name = "Classic" });
            var resin = await api.Post("/ingredient", new IngredientModel { Name = "Résine" });
            var dye = await api.Post("/ingredient", new IngredientModel { Name = "Colorant" });
            var recipe = $"/freezbe/{freezbe.Id_Freezbe}/ingredient";
            var row = await api.Post(recipe, new RecipeModel { Id_Ingredient = resin.Id_Ingredient, Weight = 120 });
            // Id_Freezbe was not set in the body; it comes from the route.
            Assert.Equal(freezbe.Id_Freezbe, row.Id_Freezbe);
            await api.Post(recipe, new RecipeModel { Id_Ingredient = dye.Id_Ingredient, Weight = 3 });

            var rows = await api.Get<List<RecipeModel>>(recipe);
            // Sorting on Weight == 3 puts false before true, so the 120 row comes first whatever
            // order the rows arrive in.
            Assert.Equal([(resin.Id_Ingredient, 120.0), (dye.Id_Ingredient, 3.0)],
                rows.OrderBy(r => r.Weight == 3).Select(r => (r.Id_Ingredient, r.Weight)));

            // The body here is a bare number, sent as the encrypted JSON 12.5.
            await api.Send(HttpMethod.Put, $"{recipe}/{resin.Id_Ingredient}", 12.5);
            await api.Send(HttpMethod.Delete, $"{recipe}/{dye.Id_Ingredient}");
            var left = Assert.Single(await api.Get<List<RecipeModel>>(recipe));
            Assert.Equal((resin.Id_Ingredient, 12.5), (left.Id_Ingredient, left.Weight));

            await api.Send(HttpMethod.Delete, $"/freezbe/{freezbe.Id_Freezbe}");
            // Deleting the model took its remaining resin row with it.
            Assert.Empty(await api.Get<List<RecipeModel>>(recipe));
        }
    }
}
