/*
 * Exposes HTTP endpoints for freezbes, their ingredient recipes and lookup by manufacturing, with
 * request and response bodies carried in encrypted form. Each GET serializes the service result to
 * JSON, passes that text through EncryptionService.EncryptData and returns the result in a 200
 * response. Each write that has a body first decrypts the body string with DecryptData, then
 * deserializes the JSON into a model or value before calling FreezbeService. Decryption has to
 * come first because the body arrives as one encrypted string, not as the model's JSON. PUT and
 * DELETE replies carry no encrypted payload.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Model;
using System.Text.Json;
using CalroZo.Services;
using Models;
using Services;

namespace CalroZo.Controllers
{
    [ApiController]
    [Route("freezbe")]
    public class FreezbeController : ControllerBase
    {
        private readonly ILogger<FreezbeController> _logger;
        private readonly FreezbeService _freezbeService;
        private readonly EncryptionService _encryptionService;
        public FreezbeController(ILogger<FreezbeController> logger, FreezbeService freezbeService, EncryptionService encryptionService)
        {
            _logger = logger;
            _freezbeService = freezbeService;
            _encryptionService = encryptionService;
        }

        /// <summary>
        /// The leading slash makes this template absolute, so it is not combined with the
        /// controller prefix; it still resolves to /freezbe.
        /// </summary>
        [HttpGet("/freezbe")]
        public IActionResult GetAllFreezbe()
        {
            var decrypted = JsonSerializer.Serialize(_freezbeService.getAll());
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }


        /// <summary>
        /// With the controller prefix this matches /freezbe/{id}; an id that does not parse as int
        /// fails binding, which [ApiController] turns into a 400 before the action runs.
        /// </summary>
        [HttpGet("{id_freezbe}")]
        public IActionResult GetbyFreezbeId(int id_freezbe)
        {
            var decrypted = JsonSerializer.Serialize(_freezbeService.getById(id_freezbe));
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        [HttpGet("{id_freezbe}/ingredient")]
        public IActionResult GetRecipe(int id_freezbe)
        {
            var decrypted = JsonSerializer.Serialize(_freezbeService.GetRecipe(id_freezbe));
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        /// <summary>
        /// The literal segment gives /freezbe/manufacturing/{id}, which does not collide with
        /// {id_freezbe}/ingredient because that route needs ingredient as its last segment.
        /// </summary>
        [HttpGet("manufacturing/{id_manufacturing}")]
        public IActionResult GetFreezbebyManufacturingId(int id_manufacturing)
        {
            var decrypted = JsonSerializer.Serialize(_freezbeService.getByManufacturing(id_manufacturing));
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        [HttpPost("/freezbe")]
        public IActionResult PostFreezbe([FromBody]string encryptedData)
        {
            // The body is bound as one JSON string; if the decrypted text is not valid JSON,
            // Deserialize throws JsonException and the service is never called.
            var decryptedData = _encryptionService.DecryptData(encryptedData);
            var freezbeModel = JsonSerializer.Deserialize<FreezbeModel>(decryptedData);
            // The service's return value, not the posted model, is what goes back encrypted to the
            // caller.
            var decrypted = JsonSerializer.Serialize(_freezbeService.addFreezbe(freezbeModel));
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        [HttpPost("{id_freezbe}/ingredient")]
        public IActionResult PostRecipe(int id_freezbe, [FromBody] string encryptedData)
        {
            var decryptedData = _encryptionService.DecryptData(encryptedData);
            var recipeModel = JsonSerializer.Deserialize<RecipeModel>(decryptedData);
            // The id from the route, not a field of the decrypted model, names the freezbe that
            // the recipe line is added to.
            var decrypted = JsonSerializer.Serialize(_freezbeService.addRecipe(id_freezbe, recipeModel));
            var encrypted = _encryptionService.EncryptData(decrypted);
            return Ok(encrypted);
        }

        [HttpPut("{id_freezbe}")]
        public IActionResult UpdatebyFreezbeId(int id_freezbe, [FromBody] string encryptedData)
        {
            var decryptedData = _encryptionService.DecryptData(encryptedData);
            FreezbeModel freezbeModel = JsonSerializer.Deserialize<FreezbeModel>(decryptedData);
            _freezbeService.UpdateFreezbe(id_freezbe, freezbeModel);
            // Returns an empty 200 without reading any result from the service.
            return Ok();
        }

        [HttpPut("{id_freezbe}/ingredient/{id_ingredient}")]
        public IActionResult UpdateFreezbeIngredient(int id_freezbe, int id_ingredient, [FromBody]string encryptedData)
        {
            var decryptedData = _encryptionService.DecryptData(encryptedData);
            // The decrypted text must be a bare JSON number: 12.5 gives a weight of 12.5, while a
            // quoted "12.5" throws under the default number handling.
            var decryptedWeight = JsonSerializer.Deserialize<double>(decryptedData);
            _freezbeService.UpdateRecipe(id_freezbe, id_ingredient, decryptedWeight);
            // Unlike the GET and POST replies, this confirmation text is returned unencrypted.
            return Ok("Recipe updates");
        }


        [HttpDelete("{id_freezbe}")]
        public IActionResult DeletebyFreezbeId(int id_freezbe)
        {
            _freezbeService.DeleteFreezbe(id_freezbe);
            return Ok();
        }

        [HttpDelete("{id_freezbe}/ingredient/{id_ingredient}")]
        public IActionResult DeleteFromRecipe(int id_freezbe, int id_ingredient)
        {
            // Removes one ingredient line, identified by the freezbe and ingredient pair that
            // forms the recipe key.
            _freezbeService.DeleteFromRecipe(id_freezbe, id_ingredient);
            return Ok();
        }
    }
}
