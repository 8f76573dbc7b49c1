/*
 * Builds an endless downward level from three block slots that are recycled as the player falls.
 * InitialGen places three random prefabs out of the ten in Blocks, each one its length plus
 * blockPadding below the previous. It records each y in CurrentlyLoadedBlockPositions and each
 * prefab index in CurrentBlockIDs. Update then watches the player's y, and passedByCurrentBlocks
 * says which slot to recycle next. The passed block is destroyed and rebuilt below the lowest one,
 * so slots 0, 1 and 2 rotate.
 */
using UnityEngine;

public class LevelGen : MonoBehaviour {

	public Transform Block0;
	public Transform Block1;
	public Transform Block2;
	public Transform Block3;
	public Transform Block4;
	public Transform Block5;
	public Transform Block6;
	public Transform Block7;
	public Transform Block8;
	public Transform Block9;
	public int previousBlock;
	
	public GameObject Player;
	
	private int amountOfBlocks = 10;
	
	
	private Transform[] Blocks;
	/// <summary>
	/// These arrays are indexed 0 to 2 throughout, so degreeOfBlocks must be at least 3.
	/// </summary>
	private float[] CurrentlyLoadedBlockPositions;
	private int[] CurrentBlockIDs;
	public int currentlyMadeBlock;
	public float LevelStartPosition = 0;
	
	private float blockPadding = 2;
	private int blockToGenerate;
	
	public int degreeOfBlocks = 3;
	
	private bool done;
	/// <summary>
	/// Counts 0, 1, 2 and wraps to 0. Each value lets exactly one branch of Update run, which keeps
	/// the recycling in slot order.
	/// </summary>
	public int passedByCurrentBlocks;
	
	void Start () {
	
		Blocks = new Transform[amountOfBlocks];
		CurrentlyLoadedBlockPositions = new float[degreeOfBlocks];
		CurrentBlockIDs = new int[degreeOfBlocks];
		
		Blocks[0] = Block0;
		Blocks[1] = Block1;
		Blocks[2] = Block2;
		Blocks[3] = Block3;
		Blocks[4] = Block4;
		Blocks[5] = Block5;
		Blocks[6] = Block6;
		Blocks[7] = Block7;
		Blocks[8] = Block8;
		Blocks[9] = Block9;
		CurrentlyLoadedBlockPositions[0] = LevelStartPosition;
		
		InitialGen();
	}
	
	private Transform FirstBlock;
	private Transform SecondBlock;
	private Transform ThirdBlock;
	
	private void InitialGen()
	{
		int generateID = FindNewBlock();
		
		FirstBlock = Instantiate(Blocks[generateID], new Vector3(0, CurrentlyLoadedBlockPositions[0], 0), Quaternion.identity) as Transform;
		CurrentBlockIDs[0] = generateID;
		print(CurrentBlockIDs[0]);
		// Lengths come from the prefab's Block component, not the instance. With a start of 0 and
		// a length of 10, the second block sits at -12.
		CurrentlyLoadedBlockPositions[1] = CurrentlyLoadedBlockPositions[0] - Blocks[CurrentBlockIDs[0]].GetComponent<Block>().length - blockPadding;
		
		generateID = FindNewBlock();
		CurrentBlockIDs[1] = generateID;
		
		SecondBlock = Instantiate(Blocks[generateID], new Vector3(0, CurrentlyLoadedBlockPositions[1], 0), Quaternion.identity) as Transform;
		
			print(CurrentBlockIDs[1]);
		
		CurrentlyLoadedBlockPositions[2] = CurrentlyLoadedBlockPositions[1] - Blocks[CurrentBlockIDs[1]].GetComponent<Block>().length - blockPadding;
		
		generateID = FindNewBlock();
		CurrentBlockIDs[2] = generateID;
		
		ThirdBlock = Instantiate(Blocks[generateID], new Vector3(0, CurrentlyLoadedBlockPositions[2], 0), Quaternion.identity) as Transform;
		
		print(CurrentBlockIDs[2]);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Once the player drops below the second slot's y, the first block lies behind and is
		// moved below the third. With lengths of 10 starting from 0, it goes to -36.
		if(Player.transform.position.y < CurrentlyLoadedBlockPositions[1] && passedByCurrentBlocks == 0)
		{
			passedByCurrentBlocks++;
			Destroy (FirstBlock.gameObject);
			
			int generateID = FindNewBlock();
			CurrentlyLoadedBlockPositions[0] = CurrentlyLoadedBlockPositions[2] - Blocks[CurrentBlockIDs[2]].GetComponent<Block>().length - blockPadding;
			FirstBlock = Instantiate(Blocks[generateID], new Vector3(0, CurrentlyLoadedBlockPositions[0], 0), Quaternion.identity) as Transform;
			CurrentBlockIDs[0] = generateID;
			
		}
		
		if(Player.transform.position.y < CurrentlyLoadedBlockPositions[2] && passedByCurrentBlocks == 1)
		{
			passedByCurrentBlocks++;
			Destroy (SecondBlock.gameObject);
			
			int generateID = FindNewBlock();
			CurrentlyLoadedBlockPositions[1] = CurrentlyLoadedBlockPositions[0] - Blocks[CurrentBlockIDs[0]].GetComponent<Block>().length - blockPadding;
			
			SecondBlock = Instantiate(Blocks[generateID], new Vector3(0, CurrentlyLoadedBlockPositions[1], 0), Quaternion.identity) as Transform;
			CurrentBlockIDs[1] = generateID;
		}
		
		// By now slot 0 is above slot 1, so passing slot 0 moves slot 2 to below slot 1 and wraps
		// the count to 0.
		if(Player.transform.position.y < CurrentlyLoadedBlockPositions[0] && passedByCurrentBlocks == 2)
		{
			
			passedByCurrentBlocks = 0;
			Destroy (ThirdBlock.gameObject);
			
			int generateID = FindNewBlock();
			CurrentlyLoadedBlockPositions[2] = CurrentlyLoadedBlockPositions[1] - Blocks[CurrentBlockIDs[1]].GetComponent<Block>().length - blockPadding;
			
			ThirdBlock = Instantiate(Blocks[generateID], new Vector3(0, CurrentlyLoadedBlockPositions[2], 0), Quaternion.identity) as Transform;
			CurrentBlockIDs[2] = generateID;
		}
		
	}
	
	private int FindNewBlock()
	{
		// The upper bound is exclusive, giving 0 to 9, and the same block may be picked
		// repeatedly.
		return Random.RandomRange(0, amountOfBlocks);
	}
}
