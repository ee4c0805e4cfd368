/*
 * Holds one question: text, answer strings, description, scene index and answer length.
 */
using UnityEngine;

public struct Question
{
	public string question;
	public string[] answer;
	public string description;
	public int scene;
	public int answerLen;
}
