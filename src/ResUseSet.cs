/// <summary>
/// Which asset bundles ResManager loads: one flag a bundle, named like the bundle (u_1 stands for u_1 to u_6).
/// </summary>
[System.Serializable]
public class ResUseSet
{
	public bool o_1;
	public bool b_1;
	public bool i_1;
	public bool a_1;
	public bool a_2;
	public bool a_3;
	public bool m_1;
	public bool c_1;
	public bool c_2;
	public bool c_3;
	public bool c_4;
	public bool c_5;
	public bool s_1;
	public bool e_1;
	public bool e_2;
	public bool e_3;
	public bool e_4;
	public bool e_5;
	public bool e_6;
	public bool e_7;
	public bool e_8;
	public bool e_9;
	public bool e_10;
	public bool u_1;
}
