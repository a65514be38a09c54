// Stand-in for Microsoft's System.Deployment (ClickOnce), whose types Mono's copy lacks: only what Help > Check
// for Updates calls. The program is never installed through ClickOnce here, so CurrentDeployment throws
// InvalidDeploymentException, as the real library does for such a program, and no instance is ever made.

namespace System.Deployment.Application
{
    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message) { }
    }

    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment() { }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("This application was not installed through ClickOnce, so it cannot check for or install updates."); }
        }

        // Never reached: there is no instance to call them on.
        public bool CheckForUpdate() { return false; }
        public bool Update() { return false; }
    }
}
