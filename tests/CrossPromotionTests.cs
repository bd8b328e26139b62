/*
 * Checks the cross-promotion start of a scene for each source of the bundle: a file already cached
 * under persistentDataPath, a bundle still loaded by an earlier scene, a download from a local
 * HTTP server, and a download that fails. Each test runs on a fresh scene and temp folder from
 * SceneTest. The download tests set bundleWebLocation before calling scene.Start, then close the
 * server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// GetBundle.Start, from the cache or downloaded, then the promotions
public class CrossPromotionTests : SceneTest
{
    static readonly byte[] bundle = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "bundle.json"));
    readonly HttpListener server = new HttpListener();

    string CachedBundle
    {
        // Where the tests place the cached bundle, or expect a download to be saved.
        get { return Path.Combine(Application.persistentDataPath, "bundleFolder", "bundle"); }
    }

    // serves the bundle at /bundle on 127.0.0.1, and 404 for anything else
    string Serve(string path)
    {
        // Binding port 0 makes the system pick a free port, and stopping the listener releases
        // that port for the HttpListener.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string root = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
        free.Stop();
        server.Prefixes.Add(root);
        server.Start();
        // Answers a single request on a background thread, so the synchronous download inside
        // scene.Start can complete.
        Task.Run(() =>
        {
            HttpListenerContext context = server.GetContext();
            if (context.Request.Url.AbsolutePath == "/bundle")
                context.Response.OutputStream.Write(bundle);
            else
                context.Response.StatusCode = 404;
            context.Response.Close();
        });
        return root + path;
    }

    [Fact]
    public void ACachedBundleShowsTenPromotionsThatOpenTheirStoreLinks()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(CachedBundle));
        File.WriteAllBytes(CachedBundle, bundle);
        scene.Start();      //no bundleWebLocation: a download would fail

        Transform buttons = scene.getBundle.buttonParent;
        Assert.True(scene.getBundle.crossPromoButton.activeSelf);
        Assert.Equal(10, buttons.childCount);
        // Buttons are matched to promotions by name, which is the appID as text, so the test does
        // not depend on button order.
        CrossPromotion[] promotions = GetBundle.assetBundle.LoadAsset<GameObject>("CrossPromoPrefab").GetComponent<BundleScript>().crossPromotions;
        for (int i = 0; i < 10; i++)
        {
            Transform button = buttons.GetChild(i);
            CrossPromotion promotion = promotions.Single(p => p.appID.ToString() == button.gameObject.name);
            Assert.Equal(promotion.appIcon.name, button.GetChild(0).GetComponent<Image>().sprite.name);
            button.GetComponent<Button>().onClick.Invoke();
            // The console keeps all output of the test, so EndsWith checks that this click printed
            // the last line.
            Assert.EndsWith("OpenURL https://play.google.com/store/apps/details?id=" + promotion.packagename, console.ToString().TrimEnd());
        }
        // Ten distinct names mean no promotion got two buttons.
        Assert.Equal(10, Enumerable.Range(0, 10).Select(i => buttons.GetChild(i).gameObject.name).Distinct().Count());
        Assert.True(scene.levelManager.clickAudio.isPlaying);
    }

    [Fact]
    public void ASceneLoadedAgainKeepsTheBundleThatIsStillLoaded()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(CachedBundle));
        File.WriteAllBytes(CachedBundle, bundle);
        scene.Start();
        // AssetBundle.loaded is static, so loading the same bytes again would give null, and the
        // second scene has to reuse this object.
        AssetBundle loaded = GetBundle.assetBundle;

        GameScene again = new GameScene(null);
        again.Start();

        Assert.Same(loaded, GetBundle.assetBundle);
        Assert.True(again.getBundle.crossPromoButton.activeSelf);
        Assert.Equal(10, again.getBundle.buttonParent.childCount);
    }

    [Fact]
    public void WithNoCacheTheBundleIsDownloadedSavedAndShown()
    {
        scene.getBundle.bundleWebLocation = Serve("bundle");
        scene.Start();
        // WWW reads the whole response before it returns, so the server can close right after
        // Start.
        server.Close();

        Assert.Equal(bundle, File.ReadAllBytes(CachedBundle));
        Assert.True(scene.getBundle.crossPromoButton.activeSelf);
        Assert.Equal(10, scene.getBundle.buttonParent.childCount);
    }

    [Fact]
    public void AFailedDownloadIsLoggedAndTurnsTheCrossPromotionOff()
    {
        scene.getBundle.bundleWebLocation = Serve("missing");
        scene.Start();
        server.Close();

        // WWW builds its error from the status code and the reason phrase, and the test expects
        // that text in the console.
        Assert.Contains("404 Not Found", console.ToString());
        Assert.False(File.Exists(CachedBundle));
        Assert.False(scene.getBundle.crossPromoButton.activeSelf);
        Assert.Equal(0, scene.getBundle.buttonParent.childCount);
    }
}
