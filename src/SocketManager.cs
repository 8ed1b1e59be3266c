using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using UnityEngine;

/// <summary>
/// Multiplayer client of the relay server. Lines of UTF-8 text ending in '\n', fields separated
/// by a space, the nick last (it may hold spaces).
///   to the relay:   HELLO id nick, INVITE email, ACCEPT hostId, SCORE n, LEAVE
///   from the relay: FRIEND id 1|0 nick, INVITE hostId nick, ACCEPT guestId nick, SCORE n, LEAVE
/// Incoming lines are read without blocking, in Update.
/// </summary>
public class SocketManager : MonoBehaviour
{
	[SerializeField] private string _host = "127.0.0.1";
	[SerializeField] private int _port = 8081;

	private TcpClient _client;
	private NetworkStream _stream;
	// Bytes of the incoming line not yet complete.
	private List<byte> _inBuffer = new List<byte>();

	private string _playerId;
	private string _playerNick = string.Empty;
	private string _partnerId;
	private string _partnerNick = string.Empty;

	private int _lastSentScore = -1;

	public bool connected
	{
		get { return _client != null && _client.Connected; }
	}

	public string playerNick
	{
		get { return _playerNick; }
	}

	public string partnerNick
	{
		get { return _partnerNick; }
	}

	public string partnerId
	{
		get { return _partnerId; }
	}

	public void Initialize()
	{
		_playerNick = GameLogic.GetInstance().LoadSetting("nick", string.Empty);
		ResetPartner();
	}

	public void SetCredentials(string id, string nick)
	{
		_playerId = id;
		_playerNick = nick;
		GameLogic.GetInstance().SaveSetting("nick", nick);
	}

	public void Connect()
	{
		if (connected)
			return;

		try
		{
			_client = new TcpClient();
			_client.Connect(_host, _port);
			_stream = _client.GetStream();
			_inBuffer.Clear();
		}
		catch (SocketException e)
		{
			Debug.Log("Socket connect failed: " + e.Message);
			_close();
		}
	}

	public void Disconnect()
	{
		_close();
		_clearPartner();
	}

	public void IntroduceMe()
	{
		_send("HELLO " + _playerId + " " + _playerNick);
	}

	public void SendInvite(string email)
	{
		_send("INVITE " + email.Trim());
	}

	public void ResetPartner()
	{
		if (_partnerId != null)
			_send("LEAVE");
		_clearPartner();
	}

	void Update()
	{
		if (!connected)
			return;

		_receive();
		_sendScore();
	}

	private void _receive()
	{
		try
		{
			if (_client.Available <= 0)
				return;

			byte[] data = new byte[_client.Available];
			int count = _stream.Read(data, 0, data.Length);
			for (int i = 0; i < count; i++)
			{
				if (data[i] == (byte)'\n')
				{
					string line = Encoding.UTF8.GetString(_inBuffer.ToArray()).TrimEnd('\r');
					_inBuffer.Clear();
					_handleLine(line);
				}
				else
				{
					_inBuffer.Add(data[i]);
				}
			}
		}
		catch (IOException e)
		{
			Debug.Log("Socket read failed: " + e.Message);
			_close();
		}
		catch (SocketException e)
		{
			Debug.Log("Socket read failed: " + e.Message);
			_close();
		}
	}

	// The own score goes to the partner whenever it changed during a multiplayer game.
	private void _sendScore()
	{
		GameLogic gl = GameLogic.GetInstance();
		if (gl.multiplayer && gl.activeGame && _partnerId != null)
		{
			int score = gl.GetScore();
			if (score != _lastSentScore)
			{
				_lastSentScore = score;
				_send("SCORE " + score);
			}
		}
	}

	private void _handleLine(string line)
	{
		string command = _field(line.Split(' '), 0);
		GameLogic gl = GameLogic.GetInstance();

		if (command == "FRIEND")
		{
			string[] f = line.Split(new char[] { ' ' }, 4);
			UIMultiplayer.GetInstance().SetFriendNickAndStatus(_field(f, 1), _field(f, 3), _field(f, 2) == "1");
		}
		else if (command == "INVITE")
		{
			// A player in the middle of a game does not answer; the host's invite times out.
			if (!gl.activeGame)
			{
				string[] f = line.Split(new char[] { ' ' }, 3);
				_setPartner(_field(f, 1), _field(f, 2));
				_send("ACCEPT " + _partnerId);
				gl.StartMultiplayer(false);
			}
		}
		else if (command == "ACCEPT")
		{
			string[] f = line.Split(new char[] { ' ' }, 3);
			_setPartner(_field(f, 1), _field(f, 2));
			gl.StartMultiplayer(true);
		}
		else if (command == "SCORE")
		{
			if (_partnerId != null)
				gl.UpdateMultiScore(_field(line.Split(' '), 1));
		}
		else if (command == "LEAVE")
		{
			_clearPartner();
		}
	}

	private string _field(string[] fields, int index)
	{
		return index < fields.Length ? fields[index] : string.Empty;
	}

	private void _setPartner(string id, string nick)
	{
		_partnerId = id;
		_partnerNick = nick;
		_lastSentScore = -1;
	}

	private void _clearPartner()
	{
		_partnerId = null;
		_partnerNick = string.Empty;
		_lastSentScore = -1;
	}

	private void _send(string line)
	{
		if (!connected)
			return;

		byte[] data = Encoding.UTF8.GetBytes(line + "\n");
		try
		{
			_stream.Write(data, 0, data.Length);
		}
		catch (IOException e)
		{
			Debug.Log("Socket write failed: " + e.Message);
			_close();
		}
	}

	private void _close()
	{
		if (_client != null)
			_client.Close();

		_client = null;
		_stream = null;
		_inBuffer.Clear();
	}
}
