/*
 * Builds the log catalog through a LogAccessManager created from the given context. Start calls
 * BuildCatalog directly on the caller's thread.
 */
namespace OceanView.Control.Services
{
    internal class BackgroundLogCatalogger
    {
        private readonly ApplicationContext _context;
        private readonly LogAccessManager _logAccessManager;

        public BackgroundLogCatalogger(ApplicationContext context)
        {
            _context = context;
            _logAccessManager = new LogAccessManager(context);
        }

        public void Start()
        {
            _logAccessManager.BuildCatalog();
        }
    }
}
