// Stand-in for the cloud save service: prints what it would save.
namespace Pelsara.Implementation.Cloud
{
    public class CloudService
    {
        public void SaveGame()
        {
            // TODO CloudService.SaveGame: print what would be saved to the cloud.
            throw new System.NotImplementedException();
        }
    }
}
