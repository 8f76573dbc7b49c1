/*
 * Streams a falling level as two alternating chunks of three blocks, all parented under
 * LevelGenParent. Start builds the first chunk from y -55 downward, and FixedUpdate then watches
 * the player. Passing below the end of the first block requests the second chunk. Passing below
 * the end of the fourth block requests a rebuild of the first chunk and a switch of block section.
 * Each rebuild destroys that chunk's old blocks and places new ones below the other chunk's last
 * block, length plus blockPadding apart. The paired can-create flags let a chunk be rebuilt only
 * after the other one has been.
 */
using UnityEngine;

public class LevelGeneration : MonoBehaviour {

	public GameObject Player;
	
	public GameObject Block0;
	public GameObject Block1;
	public GameObject Block2;
	public GameObject Block3;
	public GameObject Block4;
	public GameObject Block5;
	public GameObject Block6;
	public GameObject Block7;
	public GameObject Block8;
	public GameObject Block9;
	public GameObject Block10;
	public GameObject Block11;
	public GameObject Block12;
	public GameObject Block13;
	public GameObject Block14;
	public GameObject Block15;
	public GameObject Block16;
	public GameObject Block17;


	public GameObject LevelGenParent;
	private GameObject FirstBlock;
	private GameObject SecondBlock;
	private GameObject ThirdBlock;
	private GameObject FourthBlock;
	private GameObject FifthBlock;
	private GameObject SixthBlock;
	private GameObject TempBlock;
	
	public GameObject ChangeScene;
	
	
	/// <summary>
	/// Holds the six prefabs of the current section; the section switch overwrites these entries
	/// with Block0 to Block5, Block6 to Block11 or Block12 to Block17.
	/// </summary>
	private GameObject[] Blocks;
	private int numberOfBlocks = 6;
	
	private int levelStartPosition = -55;
	//Position keeping
	private float firstBlockPos;
	private float secondBlockPos;
	private float thirdBlockPos;
	private float fourthBlockPos;
	private float fifthBlockPos;
	private float sixthBlockPos;
	
	private float blockPadding = 5;
	
	private bool createFirstChunk = false;
	private bool createSecondChunk = false;
	
	private bool canCreateSecondChunk = true;
	private bool canCreateFirstChunk = true;
	// Use this for initialization
	void Start () {
		
		Blocks = new GameObject[numberOfBlocks];
		
		Blocks[0] = Block0;
		Blocks[1] = Block1;
		Blocks[2] = Block2;
		Blocks[3] = Block3;
		Blocks[4] = Block4;
		Blocks[5] = Block5;
		
		int generatenew = rndBlockNumber();
		firstBlockPos = levelStartPosition;
		FirstBlock = GameObject.Instantiate(Blocks[generatenew]);
		FirstBlock.transform.parent = LevelGenParent.transform;
		FirstBlock.transform.position = new Vector3(0, firstBlockPos, 0);
		
		
		generatenew = rndBlockNumber();
		// Each block goes length plus padding below the one above, so from -55 with a length of 10
		// the next block sits at -70.
		secondBlockPos = FirstBlock.transform.position.y - FirstBlock.GetComponent<Block>().length - blockPadding;
		SecondBlock = GameObject.Instantiate(Blocks[generatenew]);
		SecondBlock.transform.parent = LevelGenParent.transform;
		SecondBlock.transform.position = new Vector3(0, secondBlockPos, 0);
			
		generatenew = rndBlockNumber();
		secondBlockPos = SecondBlock.transform.position.y - SecondBlock.GetComponent<Block>().length - blockPadding;
		ThirdBlock = GameObject.Instantiate(Blocks[generatenew]);
		ThirdBlock.transform.parent = LevelGenParent.transform;
		ThirdBlock.transform.position = new Vector3(0, secondBlockPos, 0);
		
	}
	
	private int rndBlockNumber()
	{
		return Random.Range(0, numberOfBlocks);
	}
	
	private int currentSection;
	
	private bool updateSectionBlocks;
	void FixedUpdate () {
	
		if(createFirstChunk && canCreateFirstChunk)
		{
			if(FirstBlock)
			{
			Destroy (FirstBlock);
			}
			if(SecondBlock)
			{
			Destroy (SecondBlock);
			}
			if(ThirdBlock)
			{
			Destroy (ThirdBlock);
			}
			FirstBlock = null;
			SecondBlock = null;
			ThirdBlock = null;
			
			print("Creat First Chunk");
			
			// Flipping the gates makes the second chunk the only one that can be rebuilt next.
			canCreateSecondChunk = true;
			canCreateFirstChunk = false;
			createFirstChunk = false;
			
			int generatenew = rndBlockNumber();
			// SixthBlock is set here because createFirstChunk is only requested once the fourth
			// block exists, and the fourth, fifth and sixth blocks are built together.
			firstBlockPos = SixthBlock.transform.position.y - SixthBlock.GetComponent<Block>().length - blockPadding;
			FirstBlock = GameObject.Instantiate(Blocks[generatenew]);
			FirstBlock.transform.parent = LevelGenParent.transform;
			FirstBlock.transform.position = new Vector3(0, firstBlockPos, 0);
			
			
			generatenew = rndBlockNumber();
			secondBlockPos = FirstBlock.transform.position.y - FirstBlock.GetComponent<Block>().length - blockPadding;
			SecondBlock = GameObject.Instantiate(Blocks[generatenew]);
			SecondBlock.transform.parent = LevelGenParent.transform;
			SecondBlock.transform.position = new Vector3(0, secondBlockPos, 0);
			
			generatenew = rndBlockNumber();
			thirdBlockPos = SecondBlock.transform.position.y - SecondBlock.GetComponent<Block>().length - blockPadding;
			ThirdBlock = GameObject.Instantiate(Blocks[generatenew]);
			ThirdBlock.transform.parent = LevelGenParent.transform;
			ThirdBlock.transform.position = new Vector3(0, thirdBlockPos, 0);
			
			
		}
		
		

		
		if(createSecondChunk && canCreateSecondChunk)
		{
			if(FourthBlock)
			{
			Destroy (FourthBlock);
			}
			if(FifthBlock)
			{
			Destroy (FifthBlock);
			}
			if(SixthBlock)
			{
			Destroy (SixthBlock);
			}
			FourthBlock = null;
			FifthBlock = null;
			SixthBlock = null;
			print("Creat Second Chunk");
			
			canCreateFirstChunk = true;
			canCreateSecondChunk = false;
			createSecondChunk = false;
			int generatenew = rndBlockNumber();
			fourthBlockPos = ThirdBlock.transform.position.y - ThirdBlock.GetComponent<Block>().length - blockPadding;
			FourthBlock = GameObject.Instantiate(Blocks[generatenew]);
			FourthBlock.transform.parent = LevelGenParent.transform;
			FourthBlock.transform.position = new Vector3(0, fourthBlockPos, 0);
				
			generatenew = rndBlockNumber();
			fifthBlockPos = FourthBlock.transform.position.y - FourthBlock.GetComponent<Block>().length - blockPadding;
			FifthBlock = GameObject.Instantiate(Blocks[generatenew]);
			FifthBlock.transform.parent = LevelGenParent.transform;
			FifthBlock.transform.position = new Vector3(0, fifthBlockPos, 0);
				
			
			generatenew = rndBlockNumber();
			sixthBlockPos = FifthBlock.transform.position.y - FifthBlock.GetComponent<Block>().length - blockPadding;
			// The sixth slot always takes the ChangeScene prefab instead of a random block, and
			// that prefab's Block length positions the next first chunk.
			SixthBlock = GameObject.Instantiate(ChangeScene);
			SixthBlock.transform.parent = LevelGenParent.transform;
			SixthBlock.transform.position = new Vector3(0, sixthBlockPos, 0);
		}
		
		if(FirstBlock)
		{
			// The check uses the end of the first block, where the second block begins. With the
			// first block at -55 and a length of 10, the second chunk is requested once the player
			// is below -70.
			if((Player.transform.position.y < FirstBlock.transform.position.y - FirstBlock.GetComponent<Block>().length - blockPadding) && !createSecondChunk && canCreateSecondChunk)
			{
				print("Passed 1st");
				createSecondChunk = true;
				
			}
		}
		
		// Passing the end of the fourth block both requests the first chunk and switches section
		// in the same step.
		if(FourthBlock)
		{
			if((Player.transform.position.y < FourthBlock.transform.position.y - FourthBlock.GetComponent<Block>().length - blockPadding) && !createFirstChunk && canCreateFirstChunk)
			{
				print("Passed 4th");
				createFirstChunk = true;
				updateSectionBlocks = true;
			}
		}
		
		// This runs after the chunk builders in the same step, so the flag set above takes effect
		// on the next FixedUpdate, and the rebuilt first chunk already draws from the new section.
		if(updateSectionBlocks)
		{
			// currentSection starts at 0 and cycles 1, 2, 0, so the first switch moves to section
			// 1, which is Block6 to Block11.
			if (currentSection < 2)
			{
				currentSection ++;
			}
			else
			{
				currentSection = 0;
			}
			
			if(currentSection == 0)
			{
			Blocks[0] = Block0;
			Blocks[1] = Block1;
			Blocks[2] = Block2;
			Blocks[3] = Block3;
			Blocks[4] = Block4;
			Blocks[5] = Block5;
			}
			if(currentSection == 1)
			{
			Blocks[0] = Block6;
			Blocks[1] = Block7;
			Blocks[2] = Block8;
			Blocks[3] = Block9;
			Blocks[4] = Block10;
			Blocks[5] = Block11;
			}
			if(currentSection == 2)
			{
			Blocks[0] = Block12;
			Blocks[1] = Block13;
			Blocks[2] = Block14;
			Blocks[3] = Block15;
			Blocks[4] = Block16;
			Blocks[5] = Block17;
			}
			
			updateSectionBlocks = false;
		}
		
		
		
	}
}
