/*
 * Sways ten trees, each with its own random speed and strength. Start fills parallel per-tree
 * lists of phase, speed from 0.5 to 1.3, and strength from 0.05 to 0.15. Each Update advances
 * every phase by deltaTime times speed and turns the tree about z by the sine of the phase times
 * strength.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public class Wind : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform treeA;

	public UnityEngine.Transform treeB;

	public UnityEngine.Transform treeC;

	public UnityEngine.Transform treeD;

	public UnityEngine.Transform treeE;

	public UnityEngine.Transform treeF;

	public UnityEngine.Transform treeG;

	public UnityEngine.Transform treeH;

	public UnityEngine.Transform treeI;

	public UnityEngine.Transform treeJ;

	public float rotTime;

	public UnityScript.Lang.Array trees;

	public UnityScript.Lang.Array times;

	public UnityScript.Lang.Array speeds;

	public UnityScript.Lang.Array strengths;

	public Wind()
	{
		this.rotTime = (float)0;
	}

	public virtual void Start(
		)
	{
		this.trees = new UnityScript.Lang.Array(new object[] {
			this.treeA,
			this.treeB,
			this.treeC,
			this.treeD,
			this.treeE,
			this.treeF,
			this.treeG,
			this.treeH,
			this.treeI,
			this.treeJ
		});
		this.times = new UnityScript.Lang.Array();
		this.speeds = new UnityScript.Lang.Array();
		this.strengths = new UnityScript.Lang.Array();
		int i = 0;
		for (int count = this.trees.length; i < count; i = i + 1)
		{
			// Index i in times, speeds and strengths belongs to trees[i].
			this.times[i] = 0f;
			this.speeds[i] = UnityEngine.Random.Range(0.5f, 1.3f);
			this.strengths[i] = UnityEngine.Random.Range(0.05f, 0.15f);
		}
	}

	public virtual void Update(
		)
	{
		int i = 0;
		for (int count = this.trees.length; i < count; i = i + 1)
		{
			this.times[i] = RuntimeServices.InvokeBinaryOperator("op_Addition", this.times[i], RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityEngine.Time.deltaTime, this.speeds[i]));
			object tree = this.trees[i];
			object sway = RuntimeServices.InvokeBinaryOperator("op_Multiply", Mathf.Sin(RuntimeServices.UnboxSingle(this.times[i])), this.strengths[i]);
			// The turn is added to the current rotation each frame in degrees, so the sine swings
			// the tree one way for half a cycle and back for the other half.
			UnityRuntimeServices.Invoke(tree, "Rotate", new object[] {
				new UnityEngine.Vector3((float)0, (float)0, RuntimeServices.UnboxSingle(sway))
			}, typeof(UnityEngine.MonoBehaviour));
		}
	}

	public virtual void Main(
		)
	{
	}
}
