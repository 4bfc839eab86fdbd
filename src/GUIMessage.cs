/// <summary>
/// Normalize message format
/// </summary>				
public class GUIMessage
{
	/// <summary>
	/// Unused integer fields default to -1 in the shorter constructors, and replyTo and obj to
	/// null.
	/// </summary>
	public int what; //identificador da mensagem
	// A componente que gerou a mensagem
	public GUIComponent replyTo; 
	public object obj; // dado que pode ser passado a partir da mensagem
	// valores que ajudam a estruturar códigos de acordo com a mensagem
	public int arg1; 
	public int arg2;
	
	// Constructor
	public GUIMessage(int what) 
	{
        this.what = what;
        this.replyTo = null;
        this.obj = null;
        this.arg1 = -1;
        this.arg2 = -1;
    }
	
	public GUIMessage(int what, GUIComponent replyTo) 
	{		
        this.what = what;
        this.replyTo = replyTo;
        this.obj = null;
        this.arg1 = -1;
        this.arg2 = -1;
    }
	
	public GUIMessage(int what,  GUIComponent replyTo, object obj) 
	{
        this.what = what;
        this.replyTo = replyTo;
        this.obj = obj;
        this.arg1 = -1;
        this.arg2 = -1;
    }

    public GUIMessage(int what, GUIComponent replyTo, object obj, int arg1) 
	{
        this.what = what;
        this.replyTo = replyTo;
        this.obj = obj;
        this.arg1 = arg1;
        this.arg2 = -1;
    }

    public GUIMessage(int what, GUIComponent replyTo, object obj, int arg1, int arg2) 
	{
        this.what = what;
        this.replyTo = replyTo;
        this.obj = obj;
        this.arg1 = arg1;
        this.arg2 = arg2;
    }
}
