-- Database of the server replacement (stubs/KsServer), MariaDB in ORACLE mode.
create database if not exists ksdomain character set utf8mb4;
use ksdomain;

create table tb_dictionary (dic_code varchar(10), value varchar(20), text varchar(100), ordinal int);
create table tb_dept (dept_code varchar(10) primary key, dept_name varchar(100), dept_level varchar(20));
create table tb_user (user_code varchar(20) primary key, user_name varchar(50), dept_code varchar(10));
create table tb_user_dept (user_code varchar(20), dept_code varchar(10));
create table tb_busi_type (dept_code varchar(10), value varchar(8), text varchar(100));
create table tb_check_user (user_code varchar(20), busi_type varchar(10));
create table tb_check_status (user_code varchar(20), busi_type varchar(10), value varchar(10), text varchar(50));
create table tb_check_memo (memo_id varchar(20), rpt_type varchar(10), report_id varchar(20), busi_type varchar(10), user_code varchar(20),
  check_user varchar(20), check_status varchar(10), memo text, check_date varchar(8));
create table tb_custom_cols (busi_type varchar(10), col_name varchar(30), col_text varchar(50), col_type varchar(10), dic_code varchar(10), ordinal int);
create table tb_report_custom (rpt_type varchar(10), report_id varchar(20), col_name varchar(30), col_value text);
create table tb_file (file_id varchar(20), busi_type varchar(10), busi_id varchar(20), ordinal int, file_name varchar(200),
  upload_date varchar(8), upload_user varchar(20), content longblob);
create table tb_template_file (file_path varchar(300), content longblob);

create table tb_rpt_instant (report_id varchar(20), rpt_type varchar(10), check_status varchar(10), operator varchar(20),
  report_unit text, title text, report_type text, begin_date text, find_date text, end_date text, report_date text, cause_type text,
  detail_desc text, handle_status text, cause_desc text, is_others text, others_remark text, is_haphazard text, haphazard_remark text,
  is_creditrisk text, creditrisk_remark text, is_marketrisk text, marketrisk_remark text, loss_begin_sum text, loss_other_sum text,
  re_other_sum text, re_other_date text, re_source text, loss_sum text, other_effect text, measure text, report_charge_man text,
  report_man text, report_tel text);
create table tb_rpt_outer (report_id varchar(20), rpt_type varchar(10), check_status varchar(10), operator varchar(20),
  title text, corp text, begin_date text, find_date text, end_date text, cause_type text, type1 text, type2 text, type3 text,
  detail_desc text, cause_desc text, is_creditrisk text, creditrisk_remark text, is_marketrisk text, marketrisk_remark text,
  begin_loss_sum text, other_loss_sum text, retrieve_sum text, retrieve_date text, retrieve_source text, loss_sum text,
  other_affect text, enlighten text, report_man text, tel text, fill_date text);
create table tb_rpt_rcsa (report_id varchar(20), rpt_type varchar(10), check_status varchar(10), operator varchar(20),
  dept_code text, report_year text, group_id text, report_title text, remark text);
create table tb_rcsa_risk (risk_id int, dept_code varchar(10), operation_aim text, risk_desc text, risk_probability varchar(4),
  risk_effect varchar(4), risk_import varchar(4), required text, limitation text);

-- Query functions: definition, inputs, output columns, operations, alarm ranges.
create table tb_function (function_id varchar(10) primary key, function_name varchar(100), busi_type varchar(50), sql_text text);
create table tb_function_input (function_id varchar(10), ordinal int, param_name varchar(30), caption varchar(50));
create table tb_output_control (function_id varchar(10), ordinal int, field_name varchar(30), caption varchar(50),
  is_total char(1) default '0', group_flag char(1) default '0', visible char(1) default '1');
create table tb_function_operation (function_id varchar(10), ordinal int, caption varchar(50), form_name varchar(100), args varchar(100), need_row char(1));
create table tb_func_alarm (function_id varchar(10), min_value double, max_value double, alarm_color varchar(30));

create sequence seq_report start with 100;
create sequence seq_memo start with 1;
create sequence seq_file start with 1;
