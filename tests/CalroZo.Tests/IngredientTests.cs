/*
 * Adds two ingredients, finds both in the shared list, replaces one's fields, deletes it, and
 * checks that the other survives.
 */
using Models;

namespace CalroZo.Tests
{
    [Collection("api")]
    public class IngredientTests(ApiFixture api)
    {
        [Fact]
        public async Task Ingredients_are_added_listed_read_changed_and_deleted()
        {
            var sugar = await api.Post("/ingredient", new IngredientModel { Name = "Sucre", Description = "blanc" });
            var salt = await api.Post("/ingredient", new IngredientModel { Name = "Sel" });
            // Each insert gets its own generated id.
            Assert.NotEqual(sugar.Id_Ingredient, salt.Id_Ingredient);

            var all = await api.Get<List<IngredientModel>>("/ingredient");
            // Contains, not a count: other tests add rows to the same database.
            Assert.Contains(all, i => i.Id_Ingredient == sugar.Id_Ingredient && i.Name == "Sucre" && i.Description == "blanc");
            Assert.Contains(all, i => i.Id_Ingredient == salt.Id_Ingredient && i.Name == "Sel");

            // The PUT body carries no id; the route names the ingredient to change.
            await api.Send(HttpMethod.Put, $"/ingredient/{salt.Id_Ingredient}", new IngredientModel { Name = "Sel fin", Description = "iodé" });
            var changed = await api.Get<IngredientModel>($"/ingredient/{salt.Id_Ingredient}");
            Assert.Equal(("Sel fin", "iodé"), (changed.Name, changed.Description));

            await api.Send(HttpMethod.Delete, $"/ingredient/{salt.Id_Ingredient}");
            // A deleted id reads back as null rather than failing, since Send insists on a success
            // status.
            Assert.Null(await api.Get<IngredientModel?>($"/ingredient/{salt.Id_Ingredient}"));
            Assert.Equal("Sucre", (await api.Get<IngredientModel>($"/ingredient/{sugar.Id_Ingredient}")).Name);
        }
    }
}
