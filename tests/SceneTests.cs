/*
 * Tests scene reloading, the shadow pool, the generic ObjectPool, the meshes built by the context
 * menus, MeshFactory's ring sector and ClickStar.RemoveAll. Each test starts from a booted
 * example.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    public SceneTests()
    {
        ExampleHost.Boot();
    }

    [Fact]
    public void LoadingSceneZeroReplacesTheSceneAtTheNextFrame()
    {
        PlaneManager first = PlaneManager.inst;
        AdCenter ads = AdCenter.inst;
        // Load 0 waits for the next frame. The old PlaneManager stays until that frame destroys
        // it, a single new one replaces it, and the existing AdCenter survives.
        Run("script BuildinSceneLoader.Load 0");
        Assert.Same(first, PlaneManager.inst);

        Assert.Contains("OnDestroy() called.", Run("frames 1"));
        Assert.NotSame(first, PlaneManager.inst);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<PlaneManager>());
        Assert.Contains(ads, UnityEngine.Object.FindObjectsOfType<AdCenter>());
        Assert.NotNull(GameObject.Find("back"));
        Assert.NotNull(GameObject.Find("listener"));
    }

    [Fact]
    public void AnIndexWithNoSceneLogsAndChangesNothing()
    {
        PlaneManager first = PlaneManager.inst;
        string log = Run("script BuildinSceneLoader.Load 5", "frames 1");
        Assert.Contains("Error: Scene with build index: 5 couldn't be loaded", log);
        Assert.Same(first, PlaneManager.inst);
    }

    [Fact]
    public void ShadowsFadeAndReturnSoThePoolStopsGrowing()
    {
        Transform pool = ShadowPool.instance.transform;
        // The child count must hold over sixty more frames, so shadows are returned and reused.
        // Active shadows carry one uniform alpha between 0.1 and 0.65, and shadows without vertex
        // colors are skipped.
        Run("frames 60");
        int made = pool.childCount;
        Run("frames 60");

        Assert.Equal(made, pool.childCount);
        Assert.InRange(made, 2, 10);
        GameObject[] shadows = Enumerable.Range(0, made).Select(i => pool.GetChild(i).gameObject).ToArray();
        Assert.Contains(shadows, s => s.activeSelf);
        Assert.Contains(shadows, s => !s.activeSelf);
        float[] alphas = shadows.Where(s => s.activeSelf).Select(s => s.GetComponent<MeshFilter>().mesh.colors).Where(c => c.Length > 0).Select(c => c.Distinct().Single().a).ToArray();
        Assert.NotEmpty(alphas);
        Assert.All(alphas, a => Assert.InRange(a, 0.1f, 0.65f));
    }

    [Fact]
    public void ThePoolReusesCreatesWhenEmptyAndDestroysWhatIsOverItsMax()
    {
        int created = 0;
        List<string> log = new List<string>();
        ObjectPool<string> pool = new ObjectPool<string>();
        // With a max of one, Dequeue on empty creates new1 (out new1) and null is ignored. first
        // goes in (in new1), and the same object again is ignored. "other" finds the pool full and
        // is destroyed. The next two Dequeues give back new1, then create new2.
        pool.Init(1, () => "new" + ++created, s => log.Add("out " + s), s => log.Add("in " + s), s => log.Add("destroyed " + s));

        string first = pool.Dequeue();
        pool.Enqueue(null);
        pool.Enqueue(first);
        pool.Enqueue(first);
        pool.Enqueue("other");
        Assert.Same(first, pool.Dequeue());
        Assert.Equal("new2", pool.Dequeue());
        Assert.Equal(new[] { "out new1", "in new1", "destroyed other", "out new1", "out new2" }, log);
    }

    [Fact]
    public void ContextMenusBuildTheirMeshesIntoMyCell()
    {
        // Each menu rebuilds the single MyCell mesh with the listed vertex and index counts and
        // every index in range. The last check shows no second MyCell was made.
        foreach ((string menu, int vertices, int indices) in new[] { ("正方形", 36, 150), ("三棱锥", 12, 12), ("圆", 108, 108), ("圆环", 144, 216), ("球", 9900, 14700) })
        {
            Run("menu " + menu);
            Mesh mesh = GameObject.Find("MyCell").GetComponent<MeshFilter>().mesh;
            Assert.Equal((vertices, indices), (mesh.vertexCount, mesh.triangles.Length));
            Assert.True(mesh.triangles.All(i => i >= 0 && i < vertices));
        }
        Assert.Single(UnityEngine.Object.FindObjectsOfType<MeshFilter>(), f => f.name == "MyCell");
    }

    [Fact]
    public void ARingSectorLiesFlatBetweenItsRadiiSymmetricAboutX()
    {
        Mesh mesh = new MeshFactory().Create(1, 3, 0.5f, 90);
        Assert.Equal(8, mesh.vertexCount);
        Assert.Equal(18, mesh.triangles.Length);
        Assert.All(mesh.vertices, v => Assert.Equal(0, v.y));
        Assert.All(mesh.vertices, v => Assert.InRange(v.magnitude, 0.4999f, 1.0001f));
        for (int i = 0; i < 8; i++)
        {
            // The index maps 0..7 to 6, 7, 4, 5, 2, 3, 0, 1. Vertices 0 and 1 pair with 6 and 7,
            // and 2 and 3 pair with 4 and 5, each pair with opposite z.
            Assert.Equal(mesh.vertices[i].z, -mesh.vertices[6 + i % 2 - i / 2 * 2].z, 4);
            Assert.True(mesh.vertices[i].x > 0);
        }

        // With 0 as the second argument the result is four vertices and six indices.
        Mesh single = new MeshFactory().Create(1, 0, 0.5f, 90);
        Assert.Equal((4, 6), (single.vertexCount, single.triangles.Length));
    }

    [Fact]
    public void RemoveAllDestroysEveryClickStar()
    {
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ClickStar>().Length);
        // RemoveAll runs through the binding, and calling it again with no ClickStars left must
        // print no failure.
        Assert.Contains("(binding)", Run("script ClickStar.RemoveAll", "frames 1"));
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<ClickStar>());
        Assert.DoesNotContain("failed", Run("script ClickStar.RemoveAll", "frames 1"));
    }
}
