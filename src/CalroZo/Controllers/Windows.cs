/*
 * Provides two diagnostic endpoints at the site root: one reports the authentication scheme of the
 * current user and logs the access, and the other returns a fixed text.
 */
using System;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace CalroZo.Controllers
{
    [ApiController]
    [Route("windows")]
    [Authorize]
    public class Windows : ControllerBase
    {
        private readonly ILogger<Windows> _logger;

        public Windows(ILogger<Windows> logger)
        {
            _logger = logger;
        }

        [HttpGet("/GetCurrentUser")]
        public string GetCurrentUser()
        {
            // For an authenticated user, this logs the user name at Information level and returns
            // the identity's scheme name; otherwise it logs a warning and returns a fixed string.
            if (User.Identity.IsAuthenticated)
            {
                _logger.LogInformation($"Accès autorisé de {User.Identity.Name} à la route GetAllIngredient le {DateTime.Now}");

                return HttpContext.User.Identity.AuthenticationType;
            }
            _logger.LogWarning($"Accès non autorisé {User.Identity.Name} à la route GetAllIngredient le {DateTime.Now}");
            return "nonnnnnnnnnnnn";

        }

        [HttpGet("/GetTest")]
        public string GetTest()
        {
            return "Voici un test";
        }
    }
}
