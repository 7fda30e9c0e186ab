// The mannequin prefab `3dx_<slug>` is art, so the host gives a blank placeholder: a model with the scripts
// that the prefab carries (ModelData, ModelMove, ModelAnimator with an Animator, ModelSkins with a skinned body
// part, ModelAdjustableFeatures) and a blank rig: one bone and one collider (a small sphere on
// GameLoop.COLLIDER_LAYER, with a MeshRenderer) for each bone that the mannequin's own class registers, laid
// out on a grid so that each collider has its own place on the screen. The bones are counted by running the
// class's own registration (LoadBones) once against a scratch rig.
using System.Collections.Generic;
using System.Reflection;
using StandIn;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    static class MannequinPrefabs
    {
        const string Prefix = "3dx_";
        const float Spacing = 0.1f, Radius = 0.04f;
        static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

        public static void Register()
        {
            made.Clear();
            AssetProviders.Resources = (path, type) => Provide(path.Substring(path.LastIndexOf('/') + 1), type);
            AssetProviders.Bundles = (file, name, type) => Provide(name, type);
        }

        static Object Provide(string name, System.Type type)
        {
            if (!name.StartsWith(Prefix) || !(type == typeof(Object) || type == typeof(GameObject))) return null;
            string slug = name.Substring(Prefix.Length);
            if (made.TryGetValue(slug, out var prefab) && prefab) return prefab;
            var bones = Registration(slug);
            if (bones == null) return null;
            prefab = Engine.CreateAsset(() => Rig(name, bones));
            made[slug] = prefab;
            return prefab;
        }

        /// <summary>The bone slugs that the mannequin's class registers, in order.</summary>
        static List<string> Registration(string slug)
        {
            var app = AppData.appData != null ? AppData.appData.app : null;
            var model = app == null ? null : typeof(DinosaurMannequins).GetField(slug)?.GetValue(app) as MonoBehaviour;
            if (model == null) return null;
            var scratch = Engine.CreateAsset(() => Rig("scratch", null));
            var move = scratch.GetComponent<ModelMove>();
            move.SetReferences(scratch.GetComponent<ModelData>());
            model.GetType().GetMethod("SetAllReferences").Invoke(model, new object[] { scratch });
            const BindingFlags any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            model.GetType().GetMethod("LoadBones", any).Invoke(model, null);
            var slugs = new List<string>((List<string>)typeof(ModelMove).GetField("boneSlug", any).GetValue(move));
            Object.DestroyImmediate(scratch);
            return slugs;
        }

        static GameObject Rig(string name, List<string> boneSlugs)
        {
            var root = Placeholders.Lenient(new GameObject(name));
            root.AddComponent<Animator>();
            root.AddComponent<ModelData>();
            var move = root.AddComponent<ModelMove>();
            root.AddComponent<ModelAnimator>();
            var skins = root.AddComponent<ModelSkins>();
            root.AddComponent<ModelAdjustableFeatures>();

            var body = new GameObject("Body");
            body.transform.SetParent(root.transform, false);
            var skin = body.AddComponent<SkinnedMeshRenderer>();
            skin.sharedMaterial = new Material { name = "mat_body" };
            skins.skin1BodyParts.Add(skin);

            int count = boneSlugs?.Count ?? 400;
            int columns = Mathf.CeilToInt(Mathf.Sqrt(count));
            for (int i = 0; i < count; i++)
            {
                string slug = boneSlugs != null ? boneSlugs[i] : "bone" + i;
                var bone = new GameObject(slug);
                bone.transform.SetParent(root.transform, false);
                float x = (i % columns - (columns - 1) / 2f) * Spacing;
                bone.transform.localPosition = new Vector3(x, 0.2f + (i / columns) * Spacing, 0f);
                var collider = new GameObject(slug + "Collider") { layer = GameLoop.COLLIDER_LAYER };
                collider.transform.SetParent(bone.transform, false);
                collider.AddComponent<SphereCollider>().radius = Radius;
                collider.AddComponent<MeshRenderer>();
                move.bone.Add(bone);
                move.boneCollider.Add(collider);
            }
            return root;
        }
    }
}
