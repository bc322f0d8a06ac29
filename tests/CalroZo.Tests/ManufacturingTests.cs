/*
 * Runs processes through add, list, read, change and delete, checking that deleting one process
 * leaves the other intact.
 */
using Model;

namespace CalroZo.Tests
{
    [Collection("api")]
    public class ManufacturingTests(ApiFixture api)
    {
        [Fact]
        public async Task Processes_are_added_listed_read_changed_and_deleted()
        {
            // Fills all four text fields so the list check can compare them.
            var moulding = await api.Post("/manufacturing", new ManufacturingModel { Name = "Moulage", Description = "injection", Freezbe_model = "Classic", Details = "200 °C" });
            var cutting = await api.Post("/manufacturing", new ManufacturingModel { Name = "Découpe" });
            // The two inserts get distinct generated ids.
            Assert.NotEqual(moulding.Id_Manufacturing, cutting.Id_Manufacturing);

            var all = await api.Get<List<ManufacturingModel>>("/manufacturing");
            Assert.Contains(all, m => m.Id_Manufacturing == moulding.Id_Manufacturing && m.Freezbe_model == "Classic" && m.Details == "200 °C");
            Assert.Contains(all, m => m.Id_Manufacturing == cutting.Id_Manufacturing && m.Name == "Découpe");

            // Every field changes, so the read-back shows that the update replaced each one.
            await api.Send(HttpMethod.Put, $"/manufacturing/{cutting.Id_Manufacturing}",
                new ManufacturingModel { Name = "Découpe laser", Description = "laser", Freezbe_model = "Pro", Details = "2 mm" });
            var changed = await api.Get<ManufacturingModel>($"/manufacturing/{cutting.Id_Manufacturing}");
            Assert.Equal(("Découpe laser", "laser", "Pro", "2 mm"), (changed.Name, changed.Description, changed.Freezbe_model, changed.Details));

            // Deleting the cutting process succeeds because no model points at it.
            await api.Send(HttpMethod.Delete, $"/manufacturing/{cutting.Id_Manufacturing}");
            // Reading the removed id gives null.
            Assert.Null(await api.Get<ManufacturingModel?>($"/manufacturing/{cutting.Id_Manufacturing}"));
            Assert.Equal("Moulage", (await api.Get<ManufacturingModel>($"/manufacturing/{moulding.Id_Manufacturing}")).Name);
        }
    }
}
