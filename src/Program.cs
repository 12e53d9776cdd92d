using System;

namespace BELROREN
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("Hello and welcome to Mastermind!\n-------------------------------------------------------------------------------------------------");
            Console.WriteLine("You will be asked the number of numbers you would like in your code and the maximum value for the numbers");
            Console.WriteLine("Then all you have to do is guess the numbers in the correct order");
            Console.WriteLine("When you're ready, press enter to begin...\n------------------------------------------------------------------------------------------------- ");

            Console.ReadLine();
            Game();
         
        }
        static void Game()
        {
            //Gets the number of items to be guessed from the user and converts
            Console.WriteLine("Please enter the number of positions you would like:");
            int numPositions = ReadNumber();
            //Tests whether the value entered is below 1
            while (numPositions < 1)
            {
                Console.WriteLine("That number is less than 1, please try again");
                numPositions = ReadNumber();
            }

            //Declares and initialises the victory condition counter to 0, and starts the turn counter at 1
            int victory = 0;
            int guessCounter = 1;

            //Creates an array of the chosen size
            int[] codeArray = new int[numPositions];


            //Gets the maximum value for the numbers within the array
            Console.WriteLine("Please enter the maximum number value you would like:");
            Console.WriteLine("The maximum value is 9");
            int maxValue = ReadNumber();
            //Tests whether the value entered exceeded the maximum or is below 1
            while (maxValue > 9 || maxValue < 1)
            {
                Console.WriteLine("That number is greater than 9, please try again");
                maxValue = ReadNumber();
            }


            //Creates a new random variable for the array to be filled with random numbers
            Random rnd = new Random();
            for (int i = 0; i < codeArray.Length; i++)
            {
                // The upper bound of Next is exclusive, so the + 1 makes maxValue itself possible.
                // The digits range from 1 to maxValue.
                codeArray[i] = rnd.Next(1, maxValue+1);
            }


            //Plays game for as long as the correct numbers have not be guessed
            while (victory < numPositions)
            {
                Console.WriteLine("Turn {0}", guessCounter);
                Console.WriteLine("----------------------\n");

                int[] guessArray = new int[numPositions];

                //Populates the guessArray with the chosen values
                for (int j = 0; j < numPositions; j++)
                {
                    //Declares and initialises a variable to be filled with input from the user
                    Console.WriteLine("Please enter a number for position {0}", j+1);
                    int guess = ReadNumber();
                    // A guess of 0 passes this check but can never match a code digit.
                    while (guess > maxValue || guess < 0)
                    {
                        Console.WriteLine("That number is greater than your maximum of {0}, please try again", maxValue);
                        guess = ReadNumber();

                    }
                    //Adds the value to the array
                    guessArray[j] = guess;
                }



                Console.WriteLine("Your guess is:");
                //Prints guess array
                for (int j = 0; j<guessArray.Length; j++)
                {
                    // The digits are written with no separator or newline, so the peg output that
                    // follows starts with its own newline.
                    Console.Write(guessArray[j]);
                }

                //Compares code and guess array, then returns the numbers of key pegs
                victory = CompareArrays(codeArray, guessArray, numPositions);

                guessCounter++;
            }

            //prints victory message
            Console.WriteLine("Congratulations, you cracked the code in {0} turns \nYou are a true mastermind!", guessCounter-1);
            Finish();
        }
        /// <summary>
        /// Returns the black peg count, and the game ends when that count equals the number of
        /// positions.
        /// </summary>
        static int CompareArrays(int[] codeArray, int[] guessArray, int arraySize)
        {
            //Declares and initialise number of black pegs
            //Black pegs = correct number in correct index
            int numBlack = 0;

            //Declares and initialises number of white pegs
            //White pegs = correct value but not in correct index
            int numWhite = 0;
            
            //Declares and initialises substitute value
            int substitute = -2;


            //Makes clone arrays to avoid changing codeArray and guessArray
            int[] codeCopy = new int[arraySize];
            int[] guessCopy = new int[arraySize];

            for (int i = 0; i < arraySize; i++)
            {
                codeCopy[i] = codeArray[i];
            }

            for (int i = 0; i < arraySize; i++)
            {
                guessCopy[i] = guessArray[i];
            }


            //Tests for black pegs
            //Loops through arrays checking for when value is equal at the same index
            //Removes corresponding value from array
            for (int i = 0; i < arraySize; i++)
            {
                for(int j = 0; j < arraySize; j++)
                {
                    
                    // The i == j test makes the inner loop a scan for the one matching index, so
                    // this pass counts exact position matches only. Each matched pair is blanked
                    // on both sides with different values (0 in the guess, -1 in the code) so
                    // neither can match again in the white pass.
                    if (guessCopy[i] == codeCopy[j] && i == j)
                    {
                        numBlack++;
                        // A guess of 0 is allowed as input but never appears in the code, since
                        // code digits start at 1, so marking with 0 cannot create a false white
                        // match.
                        guessCopy[i] = 0;
                        codeCopy[j] = -1;
                        break;
                    }
                }
            }

            //Tests for white pegs
            //Loops through arrays checking for when the value is equal on a different index
            //Replaces value with substitute value
            for (int i = 0; i < arraySize; i++)
            {
                for (int j = 0; j < arraySize; j++)
                {
                    // Only unmatched entries can still be equal here: a blanked guess is 0 or
                    // below and a blanked code entry is negative, while code digits are at least
                    // 1.
                    if (guessCopy[i] == codeCopy[j])
                    {
                        //Avoids pushing same number twice
                        codeCopy[j] = substitute;
                        numWhite++;
                        //Allows for multiple white pegs
                        substitute--;
                        break;


                    }
                }
            }
            
           

            //Prints number of black and white pegs
            Console.WriteLine("\nNumber of white pieces: {0}", numWhite);
            Console.WriteLine("\nNumber of black pieces: {0}\n\n", numBlack);
            //Returns the number of black pieces
            return numBlack;
        }


        //Asks user for desire to restart or not
        static void Finish()
        {
            Console.WriteLine("Would you like to play again? (y/n)");
            string answer = Console.ReadLine();
            if (answer == "y")
            {
                // Playing again calls Game recursively, and invalid answers call Finish
                // recursively, so the call stack keeps growing for as long as the player
                // continues.
                Game();
            }
            else if (answer == "n")
            {
                return;
            }
            else
            {
                Finish();
            }
        }

        //Reads a whole number from the user, asking again until one is entered
        //Closed input gives 0, as Convert.ToInt32 does for null
        static int ReadNumber()
        {
            string input = Console.ReadLine();
            int number;
            while (!int.TryParse(input, out number) && input != null)
            {
                Console.WriteLine("That is not a whole number, please try again");
                input = Console.ReadLine();
            }
            return number;
        }
    }
}
