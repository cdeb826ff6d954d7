// Stand-in for Unity's UnityEngine.SceneManagement. Not the real engine: there is one scene, built by
// the host. The scripts import the namespace and call nothing in it.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
