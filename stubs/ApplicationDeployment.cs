// Stand-in for ClickOnce's System.Deployment.Application.ApplicationDeployment, compiled where
// Windows' System.Deployment is missing (Mono ships it empty). A build run this way is never a
// network-deployed install, so Form1 shows the assembly version.
namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed => false;

        public static ApplicationDeployment CurrentDeployment =>
            throw new InvalidOperationException("Ứng dụng không được triển khai qua ClickOnce.");

        public Version CurrentVersion { get; }
    }
}
